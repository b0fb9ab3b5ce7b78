#region

using System;
using System.Runtime.Serialization;

#endregion

namespace ArmaGenerator.Common
{
    /// <summary>
    /// Base of the business entities. Holds no members; it is marked so that XmlSerializer and
    /// DataContractSerializer accept the derived types.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http//ArmaGenerator/BE")]
    public class CommonEntity
    {
    }
}
