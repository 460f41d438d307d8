// Replacement for PuntoExe's PXTools library: general settings and GeneXus variables written as export XML.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace PuntoExe.Patterns.PXTools.Helper
{
	public class GlobalConfigGeneral
	{
		public static XmlDocument Config;

		public static void FromXml(XmlDocument settings)
		{
			Config = settings;
		}
	}

	public class Variables
	{
		public static ObjectVariables StandardVariables()
		{
			ObjectVariables variables = new ObjectVariables();
			variables.Add("Pgmname", "", "ATTCUSTOMTYPE", "bas:VarChar", "Length", "128");
			variables.Add("Pgmdesc", "", "ATTCUSTOMTYPE", "bas:VarChar", "Length", "128");
			variables.Add("Today", "", "ATTCUSTOMTYPE", "bas:Date");
			return variables;
		}
	}

	public class ObjectVariables
	{
		private List<XElement> m_Variables = new List<XElement>();

		public void AddBasedOn(string name, string description, string attribute)
		{
			Add(name, description, "idBasedOn", "Attribute:" + attribute);
		}

		public void AddBasedOnDomain(string name, string description, string domain)
		{
			Add(name, description, "idBasedOn", "Domain:" + domain);
		}

		internal void Add(string name, string description, params string[] properties)
		{
			if (m_Variables.Exists(v => string.Equals(v.Attribute("Name").Value, name, StringComparison.OrdinalIgnoreCase)))
				return;
			List<string> values = new List<string>(properties);
			if (description != "")
				values.AddRange(new string[] { "Description", description });
			XElement props = new XElement("Properties");
			for (int i = 0; i < values.Count; i += 2)
				props.Add(new XElement("Property", new XElement("Name", values[i]), new XElement("Value", values[i + 1])));
			m_Variables.Add(new XElement("Variable", new XAttribute("Name", name), props));
		}

		public string ToKMW()
		{
			return string.Join("\r\n", m_Variables.ConvertAll(v => v.ToString(SaveOptions.DisableFormatting)));
		}
	}
}
