/*
 * A serializable list of PaintCoordinate values, searched by FGProject to link painted segments to
 * coordinates.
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
    public class PaintCoordinates : CommonEntityList<PaintCoordinate>
    {
    }
}
