/*
 * A serializable list of ArmaObject entries that can look one up by its Guid.
 */
#region

using System;
using System.Runtime.Serialization;
using ArmaGenerator.Common;
using ArmaGenerator.Common.ConstantsEnums;

#endregion

namespace ArmaGenerator.BE
{
    [Serializable]
    [CollectionDataContract(Namespace = "http//ArmaGenerator/BE")]
    public class ArmaObjects : CommonEntityList<ArmaObject>
    {        
        /// <summary>
        /// Get ArmaObject by item identifier
        /// </summary>
        /// <param name="objectUniqueIdentifier">Item identifier</param>
        /// <returns>ArmaObject</returns>
        public ArmaObject GetByIdentifier(Guid objectUniqueIdentifier)
        {
            // Linear scan that returns the first entry whose identifier matches, or null when none
            // does; duplicates after the first are never reached.
            foreach (ArmaObject obj in this)
            {
                if (obj.ItemUniqueIdentifier == objectUniqueIdentifier)
                    return obj;
            }
            return null;
        }
    }
}
