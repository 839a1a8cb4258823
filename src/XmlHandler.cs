using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Requirement
{
	/// <summary>
	/// Keeps the requirement database: an XML file whose root element holds one requirement
	/// element per requirement, with its number, type (level 'A' or 'B'), title, priority,
	/// creation and modification times, and for B one derive element per parent, or DERIVED.
	/// </summary>
	public class XmlHandler
	{
		private XmlDocument doc = new XmlDocument();
		private string currentFile = "";

		#region File functions
		/// <summary>
		/// Read the database from file and make it the current file
		/// </summary>
		/// <param name="file"></param>
		public void load(string file)
		{
			doc.Load(file);
			currentFile = file;
		}

		/// <summary>
		/// Write an empty database to file
		/// </summary>
		/// <param name="file"></param>
		public void newfile(string file)
		{
			XmlDocument empty = new XmlDocument();
			empty.LoadXml("<requirements />");
			empty.Save(file);
		}

		/// <summary>
		/// Write the database to the current file when file is "", else to file, which becomes
		/// the current file
		/// </summary>
		/// <param name="file"></param>
		public void save(string file)
		{
			if (file.Length > 0)
				currentFile = file;
			doc.Save(currentFile);
		}
		#endregion

		#region Requirement functions
		/// <summary>
		/// One row per requirement: number, title, priority, creation time, last modification
		/// </summary>
		/// <returns></returns>
		public ListViewItem[] show()
		{
			List<ListViewItem> items = new List<ListViewItem>();
			foreach (XmlNode node in requirements())
				items.Add(new ListViewItem(new string[] {
					node["number"].InnerText,
					node["title"].InnerText,
					node["priority"].InnerText,
					node["creation"].InnerText,
					node["modification"].InnerText}));
			return items.ToArray();
		}

		/// <summary>
		/// DERIVED first, then the numbers of the A-level requirements
		/// </summary>
		/// <returns></returns>
		public string[] NodeCollection()
		{
			List<string> numbers = new List<string>();
			numbers.Add("DERIVED");
			foreach (XmlNode node in requirements())
				if (node["type"].InnerText == "A")
					numbers.Add(node["number"].InnerText);
			return numbers.ToArray();
		}

		/// <summary>
		/// The requirement with this number, or null
		/// </summary>
		/// <param name="number"></param>
		/// <returns></returns>
		public XmlNode getNode(string number)
		{
			return search(number, "");
		}

		/// <summary>
		/// The requirement with this number, or else the first whose title contains title (when
		/// title is not empty); null when none matches
		/// </summary>
		/// <param name="number"></param>
		/// <param name="title"></param>
		/// <returns></returns>
		public XmlNode search(string number, string title)
		{
			foreach (XmlNode node in requirements())
				if (node["number"].InnerText == number || (title.Length > 0 && node["title"].InnerText.IndexOf(title) >= 0))
					return node;
			return null;
		}

		/// <summary>
		/// Add a requirement of this type with the number after the highest of its type
		/// </summary>
		/// <param name="type">'A' or 'B'</param>
		/// <param name="deriveFrom">the parents of a B requirement, or DERIVED</param>
		public void createNode(char type, string[] deriveFrom)
		{
			int next = 1;
			foreach (XmlNode node in requirements())
				if (node["type"].InnerText == type.ToString())
					next = Math.Max(next, int.Parse(node["number"].InnerText.Substring(1)) + 1);

			string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			XmlElement req = doc.CreateElement("requirement");
			add(req, "number", type.ToString() + next);
			add(req, "type", type.ToString());
			add(req, "title", "");
			add(req, "priority", "");
			add(req, "creation", now);
			add(req, "modification", now);
			if (deriveFrom != null)
				foreach (string parent in deriveFrom)
					add(req, "derive", parent);
			doc.DocumentElement.AppendChild(req);
		}

		/// <summary>
		/// Put node in place of the requirement with the same number and stamp its modification;
		/// a requirement deleted meanwhile stays deleted
		/// </summary>
		/// <param name="node"></param>
		public void modifyNode(XmlNode node)
		{
			XmlNode old = getNode(node["number"].InnerText);
			if (old == null)
				return;
			node["modification"].InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			doc.DocumentElement.ReplaceChild(node, old);
		}

		/// <summary>
		/// Remove the requirement with this number
		/// </summary>
		/// <param name="number"></param>
		public void deleteNode(string number)
		{
			doc.DocumentElement.RemoveChild(getNode(number));
		}
		#endregion

		#region Private functions
		private XmlNodeList requirements()
		{
			return doc.DocumentElement.SelectNodes("requirement");
		}

		private void add(XmlNode parent, string name, string text)
		{
			parent.AppendChild(doc.CreateElement(name)).InnerText = text;
		}
		#endregion
	}
}
