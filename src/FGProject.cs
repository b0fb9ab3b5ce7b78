/*
 * Holds one fence generator project as the root of its XML document: the placeable object types,
 * placed coordinates, painted segments linking pairs of coordinates, the current placement
 * settings, map sizing and an optional background picture. The picture is written as bytes and
 * rebuilt into a Bitmap on load. Coordinates and painted segments are linked by sharing a
 * CoordinateIdentifier, and the two lookup methods follow that link in each direction.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#endregion

namespace ArmaGenerator.BE
{
    /// <summary>Base Entity for Fence Generator projects</summary>
    [Serializable]
    [DataContract(Namespace = "http//ArmaGenerator/BE")]
    [XmlRoot("FenceGeneratorProject", IsNullable = false)]
    public class FGProject
    {
        #region Properties

        private string projectName = string.Empty;
        [DataMember] public string ProjectName { get { return projectName; } set { projectName = value; } }

        /// <summary>
        /// Collections start empty rather than null, so a new project can be filled and searched
        /// straight away.
        /// </summary>
        private Coordinates coordinates = new Coordinates();
        [DataMember] public Coordinates Coordinates { get { return coordinates; } set { coordinates = value; } }

        private PaintCoordinates paintCoordinates = new PaintCoordinates();
        [DataMember]
        public PaintCoordinates PaintCoordinates { get { return paintCoordinates; } set { paintCoordinates = value; } }

        /// <summary>
        /// Starts with its own fresh identifier, not Guid.Empty.
        /// </summary>
        private Coordinate actualCoordinate = new Coordinate(Guid.NewGuid());
        [DataMember]
        public Coordinate ActualCoordinate { get { return actualCoordinate; } set { actualCoordinate = value; } }

        private ArmaObjects armaObjects = new ArmaObjects();
        [DataMember] public ArmaObjects ArmaObjects { get { return armaObjects; } set { armaObjects = value; } }



        [XmlIgnore] private Bitmap backgroundImage;
        [XmlIgnore]
        public Bitmap BackgroundImage { get { return backgroundImage; } set { backgroundImage = value; } }

        /// <summary>Serializable Image</summary>
        [XmlElement("Picture")]
        public Byte[] PictureByteArray
        {
            get
            {
                if (backgroundImage != null)
                {
                    // Same byte conversion as ArmaObject's picture: the converter encodes the
                    // Bitmap and the setter decodes the bytes back through a memory stream.
                    var converter = TypeDescriptor.GetConverter(backgroundImage.GetType());
                    return (byte[]) converter.ConvertTo(backgroundImage, typeof (byte[]));
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    var ms = new MemoryStream(value);
                    backgroundImage = new Bitmap(ms);
                }
                else
                {
                    backgroundImage = null;
                }
            }
        }



        private double actualObjectSize;
        [DataMember] public double ActualObjectSize { get { return actualObjectSize; } set { actualObjectSize = value; } }

        private double actualDirection;
        [DataMember] public double ActualDirection { get { return actualDirection; } set { actualDirection = value; } }

        private string actualObjectType = string.Empty;
        [DataMember] public string ActualObjectType { get { return actualObjectType; } set { actualObjectType = value; } }



        private int mapSize;
        /// <summary>
        /// Map sizing values are stored as given; nothing here checks or derives them.
        /// </summary>
        [DataMember] public int MapSize { get { return mapSize; } set { mapSize = value; } }

        private int mapMultiplier;
        [DataMember] public int MapMultiplier { get { return mapMultiplier; } set { mapMultiplier = value; } }

        private int worldSize;
        [DataMember] public int WorldSize { get { return worldSize; } set { worldSize = value; } }

        #endregion Properties



        /// <summary>
        /// Return a PaintCoordinate referred from a Coordinate
        /// </summary>
        /// <param name="coordinate">Area type coordinate</param>
        /// <returns>PaintCoordinate referred with the coordinate</returns>
        public PaintCoordinate FindReferredPaintCoordinate(Coordinate coordinate)
        {
            // Linear scan by shared CoordinateIdentifier; the first match is returned.
            foreach (var paintCoordinate in paintCoordinates)
            {
                if (coordinate.CoordinateIdentifier == paintCoordinate.CoordinateIdentifier)
                    return paintCoordinate;
            }

            // When nothing matches, a new PaintCoordinate with a fresh identifier is returned
            // instead of null; it is not added to PaintCoordinates, so a miss can only be told
            // apart by the result not being in the collection.
            return new PaintCoordinate(Guid.NewGuid());
        }

        /// <summary>
        /// Return a Coordinate referred from a PaintCoordinate
        /// </summary>
        /// <param name="paintCoordinate">PaintCoordinate to find referred Coordinate</param>
        /// <returns>Coordinate referred with the PaintCoordinate</returns>
        public Coordinate FindReferredCoordinate(PaintCoordinate paintCoordinate)
        {
            foreach (var coordinate in coordinates)
            {
                if (paintCoordinate.CoordinateIdentifier == coordinate.CoordinateIdentifier)
                    return coordinate;
            }

            // Same fallback in the other direction: a new, unlinked Coordinate with a fresh
            // identifier, never null, and not added to Coordinates.
            return new Coordinate(Guid.NewGuid());
        }
    }
}
