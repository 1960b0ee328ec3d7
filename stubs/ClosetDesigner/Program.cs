// A stand-in for ClosetDesigner.exe, the outside sliding-door editor UniversalMod runs: it shows
// no editor; it reads the doors UniversalMod wrote to doorOut.xml in the working folder and writes
// them back to ~doorCloset.xml, each door kept whole as one panel ("Panel 1") with no dividers.
using System.Xml;

namespace ClosetDesigner
{
    static class Program
    {
        static void Main(string[] args)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load("doorOut.xml");
            foreach (XmlElement part in doc.SelectNodes("/room/objects/object[@id='1']/assembly/part"))
            {
                string x = part.SelectSingleNode("description/size/x").InnerText;
                string y = part.SelectSingleNode("description/size/y").InnerText;
                XmlElement area = doc.CreateElement("child");
                area.SetAttribute("id", "1");
                area.SetAttribute("type", "obj_door_area");
                area.SetAttribute("color", "Panel 1");
                XmlElement points = doc.CreateElement("points");
                // Six points: the door's four corners, then the first corner twice to close it.
                string[,] corners = { { "0", "0" }, { x, "0" }, { x, y }, { "0", y }, { "0", "0" }, { "0", "0" } };
                for (int i = 0; i < 6; i++)
                {
                    XmlElement point = doc.CreateElement("point");
                    point.AppendChild(doc.CreateElement("x")).InnerText = corners[i, 0];
                    point.AppendChild(doc.CreateElement("y")).InnerText = corners[i, 1];
                    points.AppendChild(point);
                }
                area.AppendChild(points);
                part.SelectSingleNode("childs").AppendChild(area);
            }
            doc.Save("~doorCloset.xml");
        }
    }
}
