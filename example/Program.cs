/*
 * Builds a small in-memory model, a pattern instance for the transaction Product and a template
 * named ValuesUpdateAttributeMemoProcedureVariables, then renders that template to a writer. Main
 * renders one case to the console, and the tests call Render with other instance parts.
 */
using System;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;

public class Program
{
	public static void Main()
	{
		Render("<Definition><Attributes><Attribute Name=\"ProductTypeId\" /></Attributes></Definition><ValuesUpdateAttributeMemo DefinitionId=\"True\" />", Console.Out);
	}

	// The host's part: a model with the PXOAV settings and a transaction Product, an instance, then the template.
	public static void Render(string instanceParts, TextWriter writer)
	{
		KBModel model = new KBModel();
		XmlDocument settings = new XmlDocument();
		// The settings file must sit next to the built program; if it is absent, XmlDocument.Load
		// throws before anything is rendered.
		settings.Load(Path.Combine(AppContext.BaseDirectory, "PXOAVSettings.xml"));
		model.PatternSettings["PXOAV"] = settings;
		Transaction product = new Transaction { Name = "Product", Model = model };
		product.KeyAttributes.Add("ProductId");
		// Product must be in model.Objects before the template runs, because the instance's
		// ParentTransaction="Product" is resolved by name against that list.
		model.Objects.Add(product);
		PatternInstance instance = new PatternInstance { Name = "ProductOAV", Model = model };
		instance.PatternPart = new KBObjectPart("<Instance><Values AttributesPrefix=\"ProductOAV\" ParentTransaction=\"Product\" />" + instanceParts + "</Instance>");
		ITemplateInterface template = (ITemplateInterface)TemplatesClassesFactory.GetTemplateInstance("ValuesUpdateAttributeMemoProcedureVariables");
		template.PropertiesObject["Instance"] = instance;
		// InternalPath names the element that the caller's parts supply, for example
		// ValuesUpdateAttributeMemo with DefinitionId="True".
		template.PropertiesObject["Element"] = new PatternInstanceElement { InternalPath = "Instance/ValuesUpdateAttributeMemo" };
		template.RenderCode(writer);
	}
}
