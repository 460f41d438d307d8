// Stand-in for the GeneXus host and its SDK (Artech.*): only the members the templates call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Helper;

namespace Artech.TemplateEngine
{
	public class Template
	{
		protected void Write(TextWriter writer, object value)
		{
			writer.Write(value);
		}
	}

	public interface ITemplateInterface
	{
		PropertyTable PropertiesObject { get; }
		void RenderCode(TextWriter writer);
	}

	public interface ITemplateInfoInterface
	{
		bool IsMainTemplate { get; }
	}

	public interface IMainTemplateInterface
	{
		void CreateEmptyPropertiesTable();
	}
}

namespace Artech.Helper
{
	public class PropertyTable
	{
		private Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

		public object this[string name]
		{
			get
			{
				object value;
				m_Values.TryGetValue(name, out value);
				return value;
			}
			set
			{
				m_Values[name] = value;
			}
		}
	}

	public class PropertySpec
	{
		public PropertySpec(string name, Type type, string category, string description)
		{
		}
	}
}

namespace Artech.Architecture.Common.Objects
{
	public class KBModel
	{
		public List<KBObject> Objects { get; } = new List<KBObject>();
		public Dictionary<string, XmlDocument> PatternSettings { get; } = new Dictionary<string, XmlDocument>();
	}

	public class KBObject
	{
		public string Name { get; set; }
		public KBModel Model { get; set; }
	}

	public class KBObjectPart
	{
		private string m_Xml;

		public KBObjectPart(string xml)
		{
			m_Xml = xml;
		}

		public XmlDocument ToXmlDocument()
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(m_Xml);
			return document;
		}
	}
}

namespace Artech.Packages.Patterns.Objects
{
	public class PatternInstance : KBObject
	{
		public KBObjectPart PatternPart { get; set; }
	}

	public class PatternInstanceElement
	{
		public string InternalPath { get; set; }
	}
}

namespace Artech.Genexus.Common
{
	public class PartType
	{
		public static readonly Guid Variables = new Guid("e4c4ade7-53f0-4a56-bdfd-843735b66f47");
	}
}

namespace Artech.Genexus.Common.Objects
{
	public class Transaction : KBObject
	{
		public List<string> KeyAttributes { get; } = new List<string>();

		public static Transaction Get(KBModel model, string name)
		{
			foreach (KBObject obj in model.Objects)
				if (obj is Transaction && obj.Name == name)
					return (Transaction)obj;
			return null;
		}
	}
}
