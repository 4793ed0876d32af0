namespace XmlSettings
{
    using System.Xml;

    /// <summary>
    /// Wraps an XML document with a single Settings root whose direct children hold name/value
    /// text.
    /// </summary>
    class SettingsFile
    {
        public string FileName { get; set; }
        private XmlNode root = null;
        private XmlDocument doc = null;

        public SettingsFile()
        {
            //create new xmldocument
            XmlDocument doc = new XmlDocument();
            XmlNode newRoot = doc.CreateElement("Settings");
            doc.AppendChild(newRoot);
            //set to private member
            root = newRoot;
            this.doc = doc;
        }

        /// <summary>
        /// Throws if the file is missing or malformed. root is null when the top element is not
        /// Settings, and AddElement then fails.
        /// </summary>
        public SettingsFile(string fileName)
        {
            //create new xmldocument
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            FileName = fileName;
            //set set full file name to private member
            root = doc.SelectSingleNode("Settings");
            this.doc = doc;
        }

        public void Load(string fileName)
        {
            //load xml from file
            doc.Load(fileName);
            FileName = fileName;
            //set root element to private member
            root = doc.SelectSingleNode("Settings");
        }

        public void AddElement(string element, string value)
        {
            //create new element and set inner text
            XmlNode newElement = doc.CreateElement(element);
            newElement.InnerText = value;
            root.AppendChild(newElement);
        }

        public void UpdateElement(string element, string value)
        {
            //select node
            XmlNode elementNode = doc.SelectSingleNode("//Settings/" + element);
            //an element that is not in the file yet is added
            if (elementNode == null)
                AddElement(element, value);
            else
                elementNode.InnerText = value;
        }

        public void DeleteElement(string element)
        {
            //selected node to delete
            XmlNode nodeToDelete = doc.SelectSingleNode("//Settings/" + element);
            // Throws NullReferenceException when the element is absent.
            nodeToDelete.ParentNode.RemoveChild(nodeToDelete);
        }

        public string GetElement(string element)
        {
            //return the element of the node, empty as a new file's entries when it is not in the file
            XmlNode elementNode = doc.SelectSingleNode("//Settings/" + element);
            return elementNode == null ? "" : elementNode.InnerText;
        }

        /// <summary>
        /// FileName stays null on a parameterless instance until Load or SaveTo sets it. Save fails
        /// before then.
        /// </summary>
        public void Save()
        {
            //optional can call SaveTo
            doc.Save(FileName);
        }

        public void SaveTo(string fullFileName)
        {
            //save to a new file path if you need to
            FileName = fullFileName;
            doc.Save(FileName);
        }
    }
}
