/*
 * A serializable position with direction, relative height and orientation, linked to an object
 * type by ObjectUniqueIdentifier and to its own record by CoordinateIdentifier. Numeric setters
 * round to three decimals, and ObjClone produces a copy with a fresh identifier.
 */
#region

using System;
using System.Runtime.Serialization;
using ArmaGenerator.Common;

#endregion

namespace ArmaGenerator.BE
{
    [Serializable]
    [DataContract(Namespace = "http//ArmaGenerator/BE")]
    public class Coordinate : CommonEntity
    {
        private double x;
        private double y;
        private double direction;
        private double relativeHeight;
        private double orientation;
        private string objectType = string.Empty;
        private Guid coordinateIdentifier = Guid.Empty;
        private Guid objectUniqueIdentifier = Guid.Empty;

        private double placedObjectSize; //Total length of the objects in the area parent

        #region Constructor

        /// <summary>
        /// Assigns the fields directly, so unlike the X and Y setters these values are not rounded.
        /// </summary>
        public Coordinate(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public Coordinate(Guid newGuid)
        {
            coordinateIdentifier = newGuid;
        }

        public Coordinate()
        {
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Stored rounded to three decimals, so 12.34567 reads back as 12.346; the same rule
        /// applies to the direction, height and orientation setters below.
        /// </summary>
        [DataMember]
        public double X { get { return x; } set { x = Math.Round(value, 3); } }

        [DataMember]
        public double Y { get { return y; } set { y = Math.Round(value, 3); } }

        [DataMember]
        public double Direction { get { return direction; } set { direction = Math.Round(value, 3); } }

        [DataMember]
        public double RelativeHeight { get { return relativeHeight; } set { relativeHeight = Math.Round(value, 3); } }

        [DataMember]
        public double Orientation { get { return orientation; } set { orientation = Math.Round(value, 3); } }

        [DataMember]
        public string ObjectType { get { return objectType; } set { objectType = value; } }

        [DataMember]
        public Guid CoordinateIdentifier { get { return coordinateIdentifier; } set { coordinateIdentifier = value; } }

        [DataMember]
        public Guid ObjectUniqueIdentifier { get { return objectUniqueIdentifier; } set { objectUniqueIdentifier = value; } }

        /// <summary>
        /// Unlike the other numeric properties, this setter does not round.
        /// </summary>
        [DataMember]
        public double PlacedObjectSize { get { return placedObjectSize; } set { placedObjectSize = value; } }

        #endregion Properties

        #region ToString

        public override string ToString()
        {
            return "Object: " + ObjectType + "  X: " + X + "  Y: " + Y + "  Relative heigth: " + RelativeHeight + "  Direction/Orientation: " + Direction + "/" + Orientation;
        }

        #endregion ToString

        #region Methods

        /// <summary>
        /// The copy gets a new CoordinateIdentifier, so a PaintCoordinate linked to the original
        /// does not link to it; values pass through the rounding setters, and PlacedObjectSize
        /// keeps its default of zero.
        /// </summary>
        public Coordinate ObjClone()
        {
            Coordinate temp = new Coordinate(Guid.NewGuid());
            temp.X = X;
            temp.Y = Y;
            temp.Direction = direction;
            temp.RelativeHeight = relativeHeight;
            temp.Orientation = orientation;
            temp.ObjectType = objectType;
            temp.ObjectUniqueIdentifier = objectUniqueIdentifier;

            return temp;
        }

        #endregion Methods
    }
}
