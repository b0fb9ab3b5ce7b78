/*
 * Holds the settings of one placeable object type, identified by a Guid, together with the size,
 * default direction, category, colour and picture used when generating scripts. Colour and picture
 * are kept in forms that serializers can write: the colour as a text string held in one field and
 * parsed back on read, the picture as a byte array built from and rebuilt into a Bitmap. Sorting
 * compares only the category, and cloning copies the fields shallowly.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ArmaGenerator.Common;
using ArmaGenerator.Common.ConstantsEnums;

#endregion

namespace ArmaGenerator.BE
{
    /// <summary>
    /// Object to generate fence scripts
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http//ArmaGenerator/BE")]
    public class ArmaObject : CommonEntity, IComparable<ArmaObject>, ICloneable
    {
        /// <summary>
        /// Sort key used by CompareTo; objects of the same category compare as equal whatever their
        /// other values are.
        /// </summary>
        private ObjectCategory itemCategory;
        private string description = string.Empty;
        private string itemTypeName = string.Empty;
        private decimal itemLength;
        private decimal itemHeight;
        private decimal itemDefaultDirection;
        /// <summary>
        /// Backing store for both ItemColor and SerializableColor; empty means no colour is set,
        /// which reads back as Color.Empty.
        /// </summary>
        private string serializableColor = string.Empty;
        private Guid itemUniqueIdentifier = Guid.Empty;
        private Bitmap itemImage;

        #region Constructor

        // Must have a public Constructor


        public ArmaObject()
        {
        }

        #endregion Constructor

        #region Colors

        /// <summary>
        /// Prefix naming the layout of a stored colour string; DeserializeColor parses it by member
        /// name, so renaming a member breaks colours already saved.
        /// </summary>
        private enum ColorFormat
        {
            NamedColor, //Ej. "NamedColor:Blue"
            ARGBColor //Ej "ARGBColor:255:42:54:84"
        };

        #endregion Colors

        #region IComparable

        /// <summary>
        /// Orders by the numeric value of the category only. For example, if this object's category
        /// value is 2 and the other's is 1, the result is 1; reversed it is -1; equal categories
        /// give 0. The argument is dereferenced, so it must not be null.
        /// </summary>
        public int CompareTo(ArmaObject other)
        {
            int result = 1; //greater

            if (other.ItemCategory > itemCategory)
            {
                result = -1; //lower
            }
            else if (other.itemCategory == itemCategory)
            {
                result = 0; //equals
            }
            return result;
        }

        #endregion IComparable

        #region ToString

        public override string ToString()
        {
            return itemCategory + " --> " + description + "  (Export item name: " + itemTypeName + ")";
        }

        #endregion ToString

        #region ICloneable

        /// <summary>
        /// MemberwiseClone makes a shallow copy: the clone refers to the same Bitmap object as the
        /// original, so changing the picture's pixels affects both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion ICloneable

        #region Properties

        [DataMember]
        public string ItemTypeName { get { return itemTypeName; } set { itemTypeName = value; } }

        [DataMember]
        public decimal ItemLength { get { return itemLength; } set { itemLength = value; } }

        [DataMember]
        public decimal ItemHeight { get { return itemHeight; } set { itemHeight = value; } }

        [DataMember]
        public decimal ItemDefaultDirection { get { return itemDefaultDirection; } set { itemDefaultDirection = value; } }

        /// <summary>
        /// Converts on every access rather than caching; this property is skipped by both
        /// serializers, so SerializableColor is what gets stored.
        /// </summary>
        [XmlIgnore]
        public Color ItemColor { get { return DeserializeColor(serializableColor); } set { serializableColor = SerializeColor(value); } }



        [DataMember]
        public string SerializableColor { get { return serializableColor; } set { serializableColor = value; } }

        [DataMember]
        public string Description { get { return description; } set { description = value; } }

        [DataMember]
        public ObjectCategory ItemCategory { get { return itemCategory; } set { itemCategory = value; } }

        [DataMember]
        public Guid ItemUniqueIdentifier { get { return itemUniqueIdentifier; } set { itemUniqueIdentifier = value; } }

        [XmlIgnore]
        public Bitmap ItemImage { get { return itemImage; } set { itemImage = value; } }

        /// <summary>Serializable Image</summary>
        [XmlElement("Picture")]
        public Byte[] PictureByteArray
        {
            get
            {
                if (itemImage != null)
                {
                    // The type converter for the Bitmap's runtime type encodes the image as bytes;
                    // the setter below reverses this by decoding them from a memory stream.
                    var converter = TypeDescriptor.GetConverter(itemImage.GetType());
                    return (byte[]) converter.ConvertTo(itemImage, typeof (byte[]));
                }
                else
                    return null;
            }
            set
            {
                if (value != null)
                {
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(value);
                    itemImage = new Bitmap(ms);
                }
                else
                {
                    itemImage = null;
                }
            }
        }

        #endregion Properties

        /// <summary>
        /// Serializes a Color object for storing in a compact,
        /// human-readable format.
        /// </summary>
        /// <param name="color">The color to serialize.</param>
        /// <returns>A serialized version of the color.</returns>
        private static string SerializeColor(Color color)
        {
            // Use named format if possible.
            if (color.IsNamedColor)
            {
                // Known colours keep their name, so Color.Red becomes "NamedColor:Red"; anything
                // else, such as FromArgb(255, 42, 54, 84), becomes "ARGBColor:255:42:54:84".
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
        private static Color DeserializeColor(string color)
        {
            // An unset (empty) colour gives Color.Empty. Otherwise part 0 must name a ColorFormat
            // member, matched case-insensitively. Enum.Parse throws otherwise, and a missing part
            // throws IndexOutOfRange.
            if (string.IsNullOrEmpty(color))
                return Color.Empty;
            // Splitting on ':' gives two parts for the named layout and five for the ARGB layout.
            string[] parts = color.Split(':');
            ColorFormat format =
                (ColorFormat) Enum.Parse(typeof (ColorFormat), parts[0], true);

            switch (format)
            {
                case ColorFormat.NamedColor:
                    return Color.FromName(parts[1]);

                case ColorFormat.ARGBColor:
                    // Each channel must parse as 0 to 255; a value like 300 makes byte.Parse throw
                    // OverflowException.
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
