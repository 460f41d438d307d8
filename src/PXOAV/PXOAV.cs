/*
 * Turns a pattern instance's XML into typed values and exposes the settings document that the host
 * stored on the model under the key PXOAV. Load reads Instance/Values for the attribute prefix and
 * finds the parent transaction by name in the instance's own model. It then collects attribute
 * names from Instance/Definition when that element exists.
 */
using System.Collections.Generic;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;

namespace PuntoExe.Patterns.PXOAV
{
	public class PXOAVSettings
	{
		private XmlDocument m_Document;

		public static PXOAVSettings Get(KBModel model)
		{
			PXOAVSettings settings = new PXOAVSettings();
			settings.m_Document = model.PatternSettings["PXOAV"];
			return settings;
		}

		public XmlDocument ToXmlDocument()
		{
			return m_Document;
		}
	}

	public class PXOAVInstance
	{
		public class ValuesElement
		{
			public string AttributesPrefix;
			public Transaction ParentTransaction;
		}

		public class DefinitionElement
		{
			public List<string> Attributes;
		}

		public ValuesElement Values = new ValuesElement();
		public DefinitionElement Definition;

		public static PXOAVInstance Load(PatternInstance instance)
		{
			XmlDocument document = instance.PatternPart.ToXmlDocument();
			// Instance/Values is required: without it, values is null and the next GetAttribute
			// call throws.
			XmlElement values = (XmlElement)document.SelectSingleNode("Instance/Values");
			PXOAVInstance inst = new PXOAVInstance();
			inst.Values.AttributesPrefix = values.GetAttribute("AttributesPrefix");
			inst.Values.ParentTransaction = Transaction.Get(instance.Model, values.GetAttribute("ParentTransaction"));
			XmlNode definition = document.SelectSingleNode("Instance/Definition");
			// Definition stays null when the instance has no Definition element, so consumers must
			// check it before reading Attributes.
			if (definition != null)
			{
				inst.Definition = new DefinitionElement();
				// Attribute elements without a Name are not selected, and duplicate names are kept
				// in document order.
				foreach (XmlNode attribute in definition.SelectNodes("Attributes/Attribute/@Name"))
				{
					// The list is created only when the first name arrives, so
					// "<Definition><Attributes /></Definition>" gives a non-null Definition whose
					// Attributes is still null.
					if (inst.Definition.Attributes == null)
						inst.Definition.Attributes = new List<string>();
					inst.Definition.Attributes.Add(attribute.Value);
				}
			}
			return inst;
		}
	}
}
