/*
 * Saves and loads the job dictionary as an XML list of RoboJob through XmlSerializer. Only the
 * values are written, and on load the keys are rebuilt from each job's Name.
 */
#region NameSpaces

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

#endregion

namespace BrateTro.WinRoboCopy.Classes
{
    public class SerializeHelper
    {
        public static void Serialize(TextWriter writer,
            Dictionary<string, RoboJob> roboJobDictionary)
        {
            var roboJobList = new List<RoboJob>(roboJobDictionary.Count);
            
            roboJobList.AddRange(roboJobDictionary.Select(
                roboJobKvp => roboJobKvp.Value));

            var serializer = new XmlSerializer(typeof(List<RoboJob>));
            serializer.Serialize(writer, roboJobList);
        }

        public static void Deserialize(TextReader reader,
            Dictionary<string, RoboJob> roboJobDictionary)
        {
            // Blank it out, so we can recreate it from the stream of data.
            roboJobDictionary.Clear();

            // The dictionary is already cleared here, so a stream that fails to deserialize leaves
            // it empty.
            var serializer = new XmlSerializer(typeof(List<RoboJob>));
            var roboJobList = (List<RoboJob>)serializer.Deserialize(reader);
            foreach (var roboJob in roboJobList)
            {
                // Jobs sharing a Name collapse to the last one read, and a job with a null Name
                // makes the dictionary indexer throw.
                roboJobDictionary[roboJob.Name] = roboJob;
            }
        }
    }
}
