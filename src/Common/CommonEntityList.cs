#region

using System;
using System.Collections.Generic;

#endregion

namespace ArmaGenerator.Common
{
    /// <summary>
    /// Serializable list of business entities, base of the entity collections.
    /// </summary>
    [Serializable]
    public class CommonEntityList<T> : List<T> where T : CommonEntity
    {
    }
}
