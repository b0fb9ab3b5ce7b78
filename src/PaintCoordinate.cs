#region

using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ArmaGenerator.Common;

#endregion

namespace ArmaGenerator.BE
{
    /// <summary>
    /// A coloured segment between two Coordinates. CoordinateIdentifier ties it to the placed
    /// Coordinate with the same identifier.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http//ArmaGenerator/BE")]
    public class PaintCoordinate : CommonEntity
    {
        /// <summary>
        /// Public, unlike ArmaObject's copy; both produce the same string format.
        /// </summary>
        public enum ColorFormat
        {
            NamedColor, //Ej. "NamedColor:Blue"
            ARGBColor //Ej "ARGBColor:255:42:54:84"
        };

        private Guid coordinateIdentifier = Guid.Empty;
        /// <summary>
        /// Each default endpoint gets its own fresh identifier.
        /// </summary>
        private Coordinate firstCoordinate = new Coordinate(Guid.NewGuid());
        private Coordinate secondCoordinate = new Coordinate(Guid.NewGuid());
        private string serializableColor = string.Empty;

        #region Constructor

        /// <summary>
        /// Only the link identifier is set; the endpoints and colour keep their defaults.
        /// </summary>
        public PaintCoordinate(Guid newGuid)
        {
            coordinateIdentifier = newGuid;
        }

        public PaintCoordinate()
        {
        }

        #endregion Constructor

        public PaintCoordinate(Coordinate firstCoordinate, Coordinate secondCoordinate, Color color, Guid coordinateIdentifier)
        {
            // Stores the given Coordinate references as they are; later changes to those objects
            // show up in this segment.
            this.firstCoordinate = firstCoordinate;
            this.secondCoordinate = secondCoordinate;
            // The colour is kept only as its string form.
            this.serializableColor = SerializeColor(color);
            this.coordinateIdentifier = coordinateIdentifier;
        }

        #region Properties

        [DataMember]
        public Coordinate FirstCoordinate { get { return firstCoordinate; } set { firstCoordinate = value; } }

        [DataMember]
        public Coordinate SecondCoordinate { get { return secondCoordinate; } set { secondCoordinate = value; } }

        [DataMember]
        public string SerializableColor { get { return serializableColor; } set { serializableColor = value; } }

        /// <summary>
        /// Must equal the CoordinateIdentifier of the paired Coordinate for the FGProject lookups
        /// to connect them.
        /// </summary>
        [DataMember]
        public Guid CoordinateIdentifier { get { return coordinateIdentifier; } set { coordinateIdentifier = value; } }

        [XmlIgnore]
        public Color Color { get { return DeserializeColor(serializableColor); } set { serializableColor = SerializeColor(value); } }

        #endregion Properties

        /// <summary>
        /// Serializes a Color object for storing in a compact,
        /// human-readable format.
        /// </summary>
        /// <param name="color">The color to serialize.</param>
        /// <returns>A serialized version of the color.</returns>
        public string SerializeColor(Color color)
        {
            // Use named format if possible.
            if (color.IsNamedColor)
            {
                // Known colours keep their name, e.g. "NamedColor:Red".
                return string.Format("{0}:{1}", ColorFormat.NamedColor, color.Name);
            }

            // Use ARGB format as a fallback.
            return string.Format(
                "{0}:{1}:{2}:{3}:{4}",
                ColorFormat.ARGBColor,
                color.A,
                color.R,
                color.G,
                color.B);
        }

        /// <summary>
        /// Deserializes a serialized color back into a Color object.
        /// </summary>
        /// <param name="color">The color to deserialize.</param>
        /// <returns>A Color object.</returns>
        public Color DeserializeColor(string color)
        {
            // An unset (empty) colour gives Color.Empty. Otherwise part 0 must name a ColorFormat
            // member, matched case-insensitively, or Enum.Parse throws.
            if (string.IsNullOrEmpty(color))
                return Color.Empty;
            string[] parts = color.Split(':');
            ColorFormat format =
                (ColorFormat) Enum.Parse(typeof (ColorFormat), parts[0], true);

            switch (format)
            {
                case ColorFormat.NamedColor:
                    return Color.FromName(parts[1]);

                case ColorFormat.ARGBColor:
                    // Parts must each fit 0-255, or byte.Parse throws.
                    byte a = byte.Parse(parts[1]);
                    byte r = byte.Parse(parts[2]);
                    byte g = byte.Parse(parts[3]);
                    byte b = byte.Parse(parts[4]);
                    return Color.FromArgb(a, r, g, b);

                default:
                    return Color.Empty;
            }
        }
    }
}
