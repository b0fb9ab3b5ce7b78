/*
 * Builds a small project in memory with two catalogue objects, two placements and one painted
 * segment, writes it as XML to the path given as the first argument, then reads that same file
 * back with the same XmlSerializer and prints what was loaded. The save's using block must close
 * the file before it is reopened for reading. At least one command-line argument is required; with
 * none, indexing args throws before anything is written.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using ArmaGenerator.BE;
using ArmaGenerator.Common.ConstantsEnums;

#endregion

namespace ArmaGenerator.Example
{
    /// <summary>
    /// Saves a small fence project as XML to the file named on the command line, loads it back
    /// and prints what came back.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The 8x8 bitmap gives the project a background picture, so the width and height
            // printed after loading are those of a picture that went through the XML.
            var project = new FGProject { ProjectName = "Example", MapSize = 1024, MapMultiplier = 2, WorldSize = 10240, BackgroundImage = new Bitmap(8, 8) };
            var fence = new ArmaObject { ItemTypeName = "Fence_Wood", Description = "Wooden fence", ItemCategory = ObjectCategory.Fence, ItemColor = Color.Brown, ItemUniqueIdentifier = Guid.NewGuid() };
            var area = new ArmaObject { ItemTypeName = "Land_Bush", Description = "Bushes", ItemCategory = ObjectCategory.Area, ItemColor = Color.Green, ItemUniqueIdentifier = Guid.NewGuid() };
            // The area is added before the fence so the Sort after loading has something to
            // reorder: Area compares greater than Fence, so the fence prints first.
            project.ArmaObjects.Add(area);
            project.ArmaObjects.Add(fence);

            // As the tests show for other values, X is kept to three decimals, so 10.12345 is
            // stored as 10.123.
            var start = new Coordinate(Guid.NewGuid()) { X = 10.12345, Y = 20, Direction = 90, ObjectType = fence.ItemTypeName, ObjectUniqueIdentifier = fence.ItemUniqueIdentifier };
            project.Coordinates.Add(start);
            // ObjClone gives the copy a new CoordinateIdentifier, so only the original placement
            // is the one the segment below refers to.
            project.Coordinates.Add(start.ObjClone());
            // The segment is tied to the first placement through its CoordinateIdentifier; that
            // identifier is what FindReferredPaintCoordinate matches after loading.
            project.PaintCoordinates.Add(new PaintCoordinate(new Coordinate(10, 20), new Coordinate(30, 20), Color.Red, start.CoordinateIdentifier));

            var serializer = new XmlSerializer(typeof (FGProject));
            // File.Create overwrites a file already at that path.
            using (var file = File.Create(args[0]))
            {
                serializer.Serialize(file, project);
            }

            FGProject loaded;
            using (var file = File.OpenRead(args[0]))
            {
                loaded = (FGProject) serializer.Deserialize(file);
            }

            Console.WriteLine("Project {0}, background {1}x{2}", loaded.ProjectName, loaded.BackgroundImage.Width, loaded.BackgroundImage.Height);
            loaded.ArmaObjects.Sort();
            foreach (var obj in loaded.ArmaObjects)
                Console.WriteLine(obj);
            foreach (var coordinate in loaded.Coordinates)
                Console.WriteLine(coordinate);
            // Coordinates[0] is the loaded copy of start, and its identifier still matches the
            // loaded segment, so the finder pairs them.
            var segment = loaded.FindReferredPaintCoordinate(loaded.Coordinates[0]);
            Console.WriteLine("Segment of the first placement: {0},{1} to {2},{3} in {4}", segment.FirstCoordinate.X, segment.FirstCoordinate.Y, segment.SecondCoordinate.X, segment.SecondCoordinate.Y, segment.SerializableColor);
        }
    }
}
