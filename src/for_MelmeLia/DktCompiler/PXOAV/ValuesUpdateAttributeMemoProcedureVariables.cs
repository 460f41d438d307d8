/*
 * Renders a template that writes a Part element of the Variables type, filled with variable
 * definitions built from a pattern instance. Inputs travel through one property table under the
 * keys "Object", "Part", "Instance" and "Element", and the typed properties only read and write
 * that table. RenderCode loads the instance and the model settings, then loads the global
 * configuration from those settings. It then finds the element's XML node and adds standard,
 * system, key and definition-attribute variables before writing them out.
 */
using System;
using System.IO;
using System.ComponentModel;

using Artech.TemplateEngine;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.Helper;
using Artech.Genexus.Common;
namespace Artech.TemplateEngine
{
	[Serializable]
	public class ValuesUpdateAttributeMemoProcedureVariables:Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
	{
		/// <summary>
		/// Each instance gets its own table from CreatePropertiesTable. CreateEmptyPropertiesTable
		/// replaces it with a new one, so any values set before that call are lost.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();

public ValuesUpdateAttributeMemoProcedureVariables()
{
}

	/// <summary>
	/// Always returns true, with no setter, so every instance reports itself as a main template.
	/// </summary>
	public virtual bool IsMainTemplate
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return true;
		}
	}


	/// <summary>
	/// The backing fields here and in the next three properties are static, so a set on any
	/// instance changes the value for all instances.
	/// </summary>
	public virtual string DirectoryName
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return myDirectoryName;
		}
		set
		{
			myDirectoryName = value;
		}
	}
	public virtual string LanguageString
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return myLanguageString;
		}
		set
		{
			myLanguageString = value;
		}
	}
	public virtual string Description
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return myDescription;
		}
		set
		{
			myDescription = value;
		}
	}
	public virtual string TargetLanguage
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return myTargetLanguage;
		}
		set
		{
			myTargetLanguage = value;
		}
	}

	public virtual PropertyTable PropertiesObject
	{
		[System.Diagnostics.DebuggerStepThrough]
		get
		{
			return m_Properties;
		}
		set
		{
			m_Properties = value;
		}
	}

		/// <summary>
		/// The object from which the template is called
		/// </summary>
		[Description("The object from which the template is called")]
		public virtual Artech.Architecture.Common.Objects.KBObject Object
		{
			// The stored value is cast, so a value of another type under "Object" throws here.
			get
			{
				return (Artech.Architecture.Common.Objects.KBObject)m_Properties["Object"];
			}
			set
			{
				m_Properties["Object"] = value;
			}
		}

		/// <summary>
		/// The object's part from which the template is called
		/// </summary>
		[Description("The object's part from which the template is called")]
		public virtual Artech.Architecture.Common.Objects.KBObjectPart Part
		{
			get
			{
				return (Artech.Architecture.Common.Objects.KBObjectPart)m_Properties["Part"];
			}
			set
			{
				m_Properties["Part"] = value;
			}
		}

		/// <summary>
		/// The instance which this template is being rendered for
		/// </summary>
		[Description("The instance which this template is being rendered for")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstance Instance
		{
			get
			{
				return (Artech.Packages.Patterns.Objects.PatternInstance)m_Properties["Instance"];
			}
			set
			{
				m_Properties["Instance"] = value;
			}
		}

		/// <summary>
		/// The element or action which this template is being rendered for
		/// </summary>
		[Description("The element or action which this template is being rendered for")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstanceElement Element
		{
			get
			{
				return (Artech.Packages.Patterns.Objects.PatternInstanceElement)m_Properties["Element"];
			}
			set
			{
				m_Properties["Element"] = value;
			}
		}
#region Render
public virtual void CreateEmptyPropertiesTable()
{
	m_Properties = CreatePropertiesTable();
}


/// <summary>
/// Instance and Element must be set first, because both are dereferenced without checks.
/// </summary>
public virtual void RenderCode(TextWriter writer)
{
		Write(writer, "<Part type=\"");
		Write(writer, PartType.Variables);
		Write(writer, "\">\r\n");
PuntoExe.Patterns.PXOAV.PXOAVInstance instOAV = PuntoExe.Patterns.PXOAV.PXOAVInstance.Load(Instance);
PuntoExe.Patterns.PXOAV.PXOAVSettings Settings = PuntoExe.Patterns.PXOAV.PXOAVSettings.Get(Instance.Model);
// Both configurations are loaded from Settings before the Config.Suffix, SystemAttribute and
// SystemDomain lookups below read GlobalOAVConfig.Config.
PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.FromXml(Settings);
PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(Settings.ToXmlDocument());

System.Xml.XmlDocument xDoc = Instance.PatternPart.ToXmlDocument();
// SelectSingleNode returns null when InternalPath matches no node, and that null is passed on to
// the parameters.
System.Xml.XmlNode xCurObj = xDoc.SelectSingleNode(Element.InternalPath);
PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters args = new PuntoExe.Patterns.PXOAV.Helpers.DktOAVParameters(instOAV, xCurObj);

PuntoExe.Patterns.PXTools.Helper.ObjectVariables variables = PuntoExe.Patterns.PXTools.Helper.Variables.StandardVariables();
string sattAtts = instOAV.Values.AttributesPrefix;
// The names build on each other: the WORI attributes name is derived from the instance's
// attributes prefix, and the WORI id name from that result.
string sattWORIAtts = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("ValuesWORIAttributes", sattAtts);
string sattWORIId = PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.Suffix("ValuesWORIId", sattWORIAtts);
Artech.Genexus.Common.Objects.Transaction trn = instOAV.Values.ParentTransaction;

variables.AddBasedOn("OAVAttributeId", "", PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.SystemAttribute("OAVAttributeId"));
// This variable is added only when the parameters report a definition id, and it is based on a
// name equal to its own.
if (args.HasDefinitionId) variables.AddBasedOn(sattWORIId, "", sattWORIId);
variables.AddBasedOnDomain("ValueMemo", "", PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.Config.SystemDomain("OAVValueMemo"));

PuntoExe.Patterns.PXOAV.Helpers.GlobalOAV.VariablesTrnKeys(trn, variables);
// The attribute variables are skipped when either Definition or its Attributes is null.
if (instOAV.Definition != null)
	if (instOAV.Definition.Attributes != null)
		PuntoExe.Patterns.PXOAV.Helpers.GlobalOAV.VariablesAttributes(instOAV.Definition.Attributes, variables);

		// The variable list is serialized only after all variables have been added, and then the
		// Part element is closed.
		Write(writer, variables.ToKMW());
		Write(writer, "\r\n");
		Write(writer, "</Part>\r\n\r\n\r\n");

}

/// <summary>
/// Has no body, so calling it has no effect.
/// </summary>
public virtual void DisposeDomain()
{
}

#endregion

static private string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for MelmeLia\DktCompiler\PXOAV\";
static public string myLanguageString = @"C#";
static public string myDescription = @"Selection Web Form";
static public string myTargetLanguage = "GX";


		/// <summary>
		/// Declares the four keys and their types that the typed properties read back by casting.
		/// </summary>
		private static PropertyTable CreatePropertiesTable()
		{
			// Create and initialize the PropertyTable
			PropertyTable properties = new PropertyTable();
			properties.Properties.Add(new PropertySpec("Object", typeof(Artech.Architecture.Common.Objects.KBObject), "", ""));
			properties.Properties.Add(new PropertySpec("Part", typeof(Artech.Architecture.Common.Objects.KBObjectPart), "", ""));
			properties.Properties.Add(new PropertySpec("Instance", typeof(Artech.Packages.Patterns.Objects.PatternInstance), "", ""));
			properties.Properties.Add(new PropertySpec("Element", typeof(Artech.Packages.Patterns.Objects.PatternInstanceElement), "", ""));

			// Return the PropertyTable
			return properties;
		}
	}
}
