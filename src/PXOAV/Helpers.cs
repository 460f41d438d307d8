/*
 * Reads PXOAV settings and per-element parameters, and adds attribute-based variables.
 * GlobalOAVConfig keeps one settings document in a static field, so FromXml must run before Config
 * is used. Each lookup reads one attribute under Settings/<group>.
 */
using System.Collections.Generic;
using System.Xml;
using Artech.Genexus.Common.Objects;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXOAV.Helpers
{
	public class GlobalOAVConfig
	{
		public static GlobalOAVConfig Config;
		private XmlDocument m_Settings;

		public static void FromXml(PXOAVSettings settings)
		{
			Config = new GlobalOAVConfig();
			Config.m_Settings = settings.ToXmlDocument();
		}

		public string Suffix(string name, string prefix)
		{
			// If Settings/Suffixes had X="Id", Suffix("X", "ProductOAV") would return
			// "ProductOAVId".
			return prefix + Setting("Suffixes", name);
		}

		public string SystemAttribute(string name)
		{
			return Setting("SystemAttributes", name);
		}

		public string SystemDomain(string name)
		{
			return Setting("SystemDomains", name);
		}

		private string Setting(string group, string name)
		{
			// If the attribute is absent, SelectSingleNode returns null and reading Value throws
			// NullReferenceException rather than returning an empty string.
			return m_Settings.SelectSingleNode("Settings/" + group + "/@" + name).Value;
		}
	}

	public class DktOAVParameters
	{
		public bool HasDefinitionId;

		public DktOAVParameters(PXOAVInstance instance, XmlNode element)
		{
			// GetAttribute gives "" for a missing attribute, and the comparison is case-sensitive,
			// so only the exact text "True" sets the flag; "true" leaves it false.
			HasDefinitionId = ((XmlElement)element).GetAttribute("DefinitionId") == "True";
		}
	}

	public class GlobalOAV
	{
		public static void VariablesTrnKeys(Transaction trn, ObjectVariables variables)
		{
			VariablesAttributes(trn.KeyAttributes, variables);
		}

		public static void VariablesAttributes(List<string> attributes, ObjectVariables variables)
		{
			foreach (string attribute in attributes)
				variables.AddBasedOn(attribute, "", attribute);
		}
	}
}
