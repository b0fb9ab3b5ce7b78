/*
 * A serializable list of Coordinate values with no behaviour beyond its base list.
 */
#region

using System;
using System.Runtime.Serialization;
using ArmaGenerator.Common;

#endregion

namespace ArmaGenerator.BE
{
    [Serializable]
    [CollectionDataContract(Namespace = "http//ArmaGenerator/BE")]
    public class Coordinates : CommonEntityList<Coordinate>
    {
    }
}
