/*
 * Unit tests for the entity classes: finding catalogue objects by identifier, ordering them by
 * category, cloning, the string form that colours take for serialization, and the rounding and
 * copying of placements. Each test builds its own objects, so the tests share no state and can run
 * in any order.
 */
#region

using System;
using System.Drawing;
using ArmaGenerator.Common.ConstantsEnums;
using Xunit;

#endregion

namespace ArmaGenerator.BE.Tests
{
    /// <summary>
    /// The object catalogue, colour strings and placements.
    /// </summary>
    public class EntityTests
    {
        [Fact]
        public void CatalogueFindsSortsCopiesAndKeepsColour()
        {
            // The wall is added before the fence, so Sort has to move the fence ahead.
            var wall = new ArmaObject { ItemCategory = ObjectCategory.Other, ItemUniqueIdentifier = Guid.NewGuid(), ItemColor = Color.Blue };
            var fence = new ArmaObject { ItemCategory = ObjectCategory.Fence, ItemUniqueIdentifier = Guid.NewGuid() };
            var catalogue = new ArmaObjects { wall, fence };

            // GetByIdentifier returns the stored instance itself, and an unknown Guid gives null
            // rather than an exception.
            Assert.Same(fence, catalogue.GetByIdentifier(fence.ItemUniqueIdentifier));
            Assert.Null(catalogue.GetByIdentifier(Guid.NewGuid()));
            catalogue.Sort();
            // Fence (0) sorts before Other (2), giving fence, then wall.
            Assert.Equal(new[] { fence, wall }, catalogue);
            // Clone makes a separate instance that keeps the identifier and colour; a named colour
            // is stored as "NamedColor:" plus its name and reads back equal to Color.Blue.
            var copy = (ArmaObject) wall.Clone();
            Assert.NotSame(wall, copy);
            Assert.Equal(wall.ItemUniqueIdentifier, copy.ItemUniqueIdentifier);
            Assert.Equal("NamedColor:Blue", copy.SerializableColor);
            Assert.Equal(Color.Blue, copy.ItemColor);
        }

        [Fact]
        public void CompareToOrdersByCategory()
        {
            var area = new ArmaObject { ItemCategory = ObjectCategory.Area };

            // CompareTo returns exactly 1, 0 or -1 and ignores Description: Area against Fence
            // gives 1, Area against Area gives 0 even with another Description, and Area against
            // Other gives -1.
            Assert.Equal(1, area.CompareTo(new ArmaObject { ItemCategory = ObjectCategory.Fence }));
            Assert.Equal(0, area.CompareTo(new ArmaObject { ItemCategory = ObjectCategory.Area, Description = "other" }));
            Assert.Equal(-1, area.CompareTo(new ArmaObject { ItemCategory = ObjectCategory.Other }));
        }

        [Fact]
        public void ColourStringsRoundTripInBothEntities()
        {
            // An unnamed colour is stored as "ARGBColor:" followed by alpha, red, green and blue
            // joined by colons, here 12:34:56:78, in both entity types.
            var odd = Color.FromArgb(12, 34, 56, 78);
            var segment = new PaintCoordinate { Color = odd };
            var item = new ArmaObject { ItemColor = odd };

            Assert.Equal("ARGBColor:12:34:56:78", segment.SerializableColor);
            Assert.Equal("ARGBColor:12:34:56:78", item.SerializableColor);
            Assert.Equal(odd, segment.Color);
            Assert.Equal(odd, item.ItemColor);
            // A colour that was never set reads back as Color.Empty.
            Assert.Equal(Color.Empty, new PaintCoordinate(Guid.NewGuid()).Color);
            Assert.Equal(Color.Empty, new ArmaObject().ItemColor);
        }

        /// <summary>
        /// One string has an unknown prefix and the other has a component of 300, beyond the 0 to
        /// 255 range.
        /// </summary>
        [Theory]
        [InlineData("HexColor:FF0000")]
        [InlineData("ARGBColor:255:300:0:0")]
        public void ColourStringsOutsideTheFormatsThrow(string stored)
        {
            // Both the assignment and the read sit inside the lambda, so the test passes whichever
            // of the two throws, and any exception type is accepted.
            Assert.ThrowsAny<Exception>(() => new PaintCoordinate { SerializableColor = stored }.Color);
            Assert.ThrowsAny<Exception>(() => new ArmaObject { SerializableColor = stored }.ItemColor);
        }

        [Fact]
        public void PlacementRoundsAndCopiesWithANewIdentifier()
        {
            // X 12.34567 becomes 12.346, Direction 45.1239 becomes 45.124, and Y -0.0004 becomes
            // 0, all rounded to three decimals.
            var placed = new Coordinate(Guid.NewGuid()) { X = 12.34567, Y = -0.0004, Direction = 45.1239, RelativeHeight = 1.5, Orientation = 3, ObjectType = "Fence_Wood", ObjectUniqueIdentifier = Guid.NewGuid() };

            Assert.Equal(12.346, placed.X);
            Assert.Equal(45.124, placed.Direction);
            var copy = placed.ObjClone();
            // The copy gets a new CoordinateIdentifier but keeps position, type name and
            // ObjectUniqueIdentifier, so it points at the same catalogue object without sharing
            // the original's segment link.
            Assert.NotEqual(placed.CoordinateIdentifier, copy.CoordinateIdentifier);
            Assert.Equal(new[] { 12.346, 0, 45.124, 1.5, 3 }, new[] { copy.X, copy.Y, copy.Direction, copy.RelativeHeight, copy.Orientation });
            Assert.Equal("Fence_Wood", copy.ObjectType);
            Assert.Equal(placed.ObjectUniqueIdentifier, copy.ObjectUniqueIdentifier);
        }
    }
}
