/*
 * Tests that an FGProject survives both XmlSerializer and DataContractSerializer, and that the two
 * finders pair a placement with its painted segment through the shared CoordinateIdentifier.
 * BuildProject gives every test the same project shape, and SaveAndLoadXml runs the XML round trip
 * in memory while also handing back the text so element names can be checked. The XML form keeps
 * the background picture, while the data contract form loads it as null. When no identifier
 * matches, the finders return a new, unlinked object instead of null.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;
using ArmaGenerator.Common.ConstantsEnums;
using Xunit;

#endregion

namespace ArmaGenerator.BE.Tests
{
    /// <summary>
    /// Saving and loading a project, and pairing its placements with its painted segments.
    /// </summary>
    public class ProjectTests
    {
        #region Helpers

        /// <summary>
        /// A project with a picture, two catalogue objects, two placements and one segment linked
        /// to the first placement.
        /// </summary>
        private static FGProject BuildProject(Bitmap background)
        {
            // The background comes from the caller, so the XML test can pass a bitmap with a known
            // pixel while the other tests pass a 1x1 picture or null.
            var project = new FGProject { ProjectName = "Chernarus fences", MapSize = 2048, MapMultiplier = 4, WorldSize = 15360, BackgroundImage = background };
            var picture = new Bitmap(2, 2);
            // One pixel gets a distinct opaque colour so the loaded picture can be checked at that
            // exact position.
            picture.SetPixel(1, 0, Color.FromArgb(255, 10, 20, 30));
            project.ArmaObjects.Add(new ArmaObject { ItemTypeName = "Land_Wall", ItemCategory = ObjectCategory.Area, ItemColor = Color.Green, ItemImage = picture, ItemUniqueIdentifier = Guid.NewGuid() });
            // The second object has no picture, no identifier and a half-transparent colour, which
            // covers a null image and the ARGB colour form.
            project.ArmaObjects.Add(new ArmaObject { ItemTypeName = "Fence_Wood", ItemCategory = ObjectCategory.Fence, ItemColor = Color.FromArgb(128, 1, 2, 3) });
            // Only this first placement is referred to by the segment; the second placement is
            // linked to nothing.
            var placed = new Coordinate(Guid.NewGuid()) { X = 100.5, Y = 200.25, ObjectType = "Land_Wall" };
            project.Coordinates.Add(placed);
            project.Coordinates.Add(new Coordinate(Guid.NewGuid()) { X = 7 });
            project.PaintCoordinates.Add(new PaintCoordinate(new Coordinate(1, 2), new Coordinate(3, 4), Color.Red, placed.CoordinateIdentifier));
            return project;
        }

        /// <summary>
        /// The XML text is returned through the out parameter so callers can inspect element names;
        /// everything stays in strings, with no file involved.
        /// </summary>
        private static FGProject SaveAndLoadXml(FGProject project, out string xml)
        {
            var serializer = new XmlSerializer(typeof (FGProject));
            var writer = new StringWriter();
            serializer.Serialize(writer, project);
            xml = writer.ToString();
            return (FGProject) serializer.Deserialize(new StringReader(xml));
        }

        #endregion Helpers

        [Fact]
        public void XmlSaveAndLoadKeepsTheProject()
        {
            var background = new Bitmap(3, 2);
            background.SetPixel(2, 1, Color.FromArgb(255, 200, 100, 50));
            string xml;
            var loaded = SaveAndLoadXml(BuildProject(background), out xml);

            var root = XDocument.Parse(xml).Root;
            // These asserts fix the root element name and the Picture element that holds the
            // background, so changing the XML names on FGProject makes this test fail.
            Assert.Equal("FenceGeneratorProject", root.Name.LocalName);
            Assert.NotEmpty(root.Element("Picture").Value);
            Assert.Equal("Chernarus fences", loaded.ProjectName);
            Assert.Equal(new[] { 2048, 4, 15360 }, new[] { loaded.MapSize, loaded.MapMultiplier, loaded.WorldSize });
            // ToArgb compares only the 32-bit colour value, whereas Color equality also looks at
            // how the colour was created.
            Assert.Equal(Color.FromArgb(255, 200, 100, 50).ToArgb(), loaded.BackgroundImage.GetPixel(2, 1).ToArgb());

            var wall = loaded.ArmaObjects[0];
            Assert.Equal(ObjectCategory.Area, wall.ItemCategory);
            Assert.Equal("NamedColor:Green", wall.SerializableColor);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), wall.ItemImage.GetPixel(1, 0).ToArgb());
            Assert.Equal(Color.FromArgb(128, 1, 2, 3), loaded.ArmaObjects[1].ItemColor);
            // An object without a picture loads with ItemImage null.
            Assert.Null(loaded.ArmaObjects[1].ItemImage);

            Assert.Equal(2, loaded.Coordinates.Count);
            Assert.Equal(200.25, loaded.Coordinates[0].Y);
            var segment = loaded.PaintCoordinates[0];
            Assert.Equal(Color.Red, segment.Color);
            Assert.Equal(new[] { 1.0, 2, 3, 4 }, new[] { segment.FirstCoordinate.X, segment.FirstCoordinate.Y, segment.SecondCoordinate.X, segment.SecondCoordinate.Y });
            // The segment still refers to the first placement after loading, which is the link the
            // finders depend on.
            Assert.Equal(loaded.Coordinates[0].CoordinateIdentifier, segment.CoordinateIdentifier);
        }

        [Fact]
        public void XmlSaveAndLoadKeepsAMissingPictureNull()
        {
            string xml;
            var loaded = SaveAndLoadXml(new FGProject(), out xml);

            // A project with no background loads with BackgroundImage null, not an empty picture.
            Assert.Null(loaded.BackgroundImage);
        }

        [Fact]
        public void DataContractKeepsEveryDataMember()
        {
            var project = BuildProject(new Bitmap(1, 1));
            project.ActualObjectSize = 2.5;
            project.ActualDirection = 90;
            project.ActualObjectType = "Fence_Wood";
            var serializer = new DataContractSerializer(typeof (FGProject));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, project);
            // The stream must be rewound after writing, or ReadObject would start at its end.
            stream.Position = 0;
            var loaded = (FGProject) serializer.ReadObject(stream);

            Assert.Equal("Chernarus fences", loaded.ProjectName);
            Assert.Equal(new[] { 2048, 4, 15360 }, new[] { loaded.MapSize, loaded.MapMultiplier, loaded.WorldSize });
            Assert.Equal(new object[] { 2.5, 90.0, "Fence_Wood" }, new object[] { loaded.ActualObjectSize, loaded.ActualDirection, loaded.ActualObjectType });
            Assert.Equal(project.ActualCoordinate.CoordinateIdentifier, loaded.ActualCoordinate.CoordinateIdentifier);
            // Although a 1x1 background was set, the data contract round trip loads it as null,
            // unlike the XML round trip.
            Assert.Null(loaded.BackgroundImage);
            Assert.Equal(project.ArmaObjects[0].ItemUniqueIdentifier, loaded.ArmaObjects[0].ItemUniqueIdentifier);
            Assert.Equal(ObjectCategory.Fence, loaded.ArmaObjects[1].ItemCategory);
            // The colour travels in its string form here as well, "ARGBColor:128:1:2:3".
            Assert.Equal("ARGBColor:128:1:2:3", loaded.ArmaObjects[1].SerializableColor);
            Assert.Equal(100.5, loaded.Coordinates[0].X);
            Assert.Equal(4, loaded.PaintCoordinates[0].SecondCoordinate.Y);
            Assert.Equal(loaded.Coordinates[0].CoordinateIdentifier, loaded.PaintCoordinates[0].CoordinateIdentifier);
        }

        [Fact]
        public void FindersPairPlacementAndSegmentByIdentifier()
        {
            var project = BuildProject(null);
            var placed = project.Coordinates[0];
            var segment = project.PaintCoordinates[0];

            // Both finders return the very instance held in the project's list, not a copy.
            Assert.Same(segment, project.FindReferredPaintCoordinate(placed));
            Assert.Same(placed, project.FindReferredCoordinate(segment));
        }

        [Fact]
        public void FindersGiveANewUnlinkedObjectForAnUnknownIdentifier()
        {
            var project = BuildProject(null);
            var unknownPlacement = new Coordinate(Guid.NewGuid());
            var unknownSegment = new PaintCoordinate(Guid.NewGuid());

            // With unknown identifiers, each finder returns a new object that is not in the
            // project's lists and does not carry the searched identifier, so a caller can tell it
            // is unlinked by comparing identifiers, not by checking for null.
            var segment = project.FindReferredPaintCoordinate(unknownPlacement);
            var placement = project.FindReferredCoordinate(unknownSegment);

            Assert.DoesNotContain(segment, project.PaintCoordinates);
            Assert.NotEqual(unknownPlacement.CoordinateIdentifier, segment.CoordinateIdentifier);
            Assert.DoesNotContain(placement, project.Coordinates);
            Assert.NotEqual(unknownSegment.CoordinateIdentifier, placement.CoordinateIdentifier);
        }
    }
}
