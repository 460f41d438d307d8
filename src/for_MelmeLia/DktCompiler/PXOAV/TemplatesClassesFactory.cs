using System;

namespace Artech.TemplateEngine
{
	[Serializable]
	public class TemplatesClassesFactory
	{
		//A TemplatesClassesFactory object cannot be instanced
		private TemplatesClassesFactory()
		{}
		#region Public methods
		public static Template GetTemplateInstance(string templateName)
		{
			//Return an object depending on the template whose name is templateName
			if (templateName == "ValuesUpdateAttributeMemoProcedureVariables")
			{
				return new Artech.TemplateEngine.ValuesUpdateAttributeMemoProcedureVariables();
			}
			// Any other name, including null or a different letter case, yields null, so callers
			// must check the result.
			return null;
		}
		#endregion
	}
}
