/*
 * Renders the template through Program.Render with different instance parts and parses the output
 * as one XML element. It then checks the part type, the variable names in order, and the
 * template's property table and main-template flag.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Artech.TemplateEngine;
using Xunit;

public class TemplateTests
{
	private static XElement Render(string instanceParts)
	{
		StringWriter writer = new StringWriter();
		Program.Render(instanceParts, writer);
		// The rendered text must be a single well-formed root element; otherwise XElement.Parse
		// throws and the test fails there.
		return XElement.Parse(writer.ToString());
	}

	private static string[] Names(XElement part)
	{
		return part.Elements("Variable").Select(v => v.Attribute("Name").Value).ToArray();
	}

	[Fact]
	public void RendersEachVariableOnce()
	{
		XElement part = Render("<Definition><Attributes><Attribute Name=\"productid\" /><Attribute Name=\"ProductTypeId\" /></Attributes></Definition><ValuesUpdateAttributeMemo DefinitionId=\"True\" />");
		// The part type must equal the GUID of PartType.Variables.
		Assert.Equal("e4c4ade7-53f0-4a56-bdfd-843735b66f47", part.Attribute("type").Value);
		// The definition lists "productid" alongside the transaction key, yet the expected list
		// holds that name once, as ProductId, and in key-first order.
		Assert.Equal(new[] { "Pgmname", "Pgmdesc", "Today", "OAVAttributeId", "ProductOAVWORIId", "ValueMemo", "ProductId", "ProductTypeId" }, Names(part));
		// An unknown template name is expected to give null rather than throw.
		Assert.Null(TemplatesClassesFactory.GetTemplateInstance("Other"));
	}

	[Theory]
	[InlineData("")]
	[InlineData("<Definition><Attributes /></Definition>")]
	public void RendersWithoutDefinitionAttributes(string definition)
	{
		XElement part = Render(definition + "<ValuesUpdateAttributeMemo />");
		// Both inputs, no Definition element and an empty Attributes list, expect the same result:
		// no ProductOAVWORIId and no ProductTypeId.
		Assert.Equal(new[] { "Pgmname", "Pgmdesc", "Today", "OAVAttributeId", "ValueMemo", "ProductId" }, Names(part));
	}

	[Fact]
	public void GivesTemplateInformation()
	{
		Template template = TemplatesClassesFactory.GetTemplateInstance("ValuesUpdateAttributeMemoProcedureVariables");
		((ITemplateInterface)template).PropertiesObject["Instance"] = "instance";
		((IMainTemplateInterface)template).CreateEmptyPropertiesTable();
		// CreateEmptyPropertiesTable is expected to replace the table, so the value set just
		// before no longer shows.
		Assert.Null(((ITemplateInterface)template).PropertiesObject["Instance"]);
		Assert.True(((ITemplateInfoInterface)template).IsMainTemplate);
	}
}
