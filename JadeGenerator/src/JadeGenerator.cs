/*
 * Drives generation. The constructor registers only the Jade pattern definition with the inherited
 * recognitor. Generate passes every browsed model element through it, hands the recognized
 * patterns to the Java backend, and writes the resulting file tree under an emptied root
 * directory.
 */
using StarUML;
using ModelBrowser_StarUML;
using AMLGenerator;
using JavaBackend;
using PSMMetamodel;
using System.IO;

namespace JadeGenerator
{
	public class JadeGenerator : Generator
	{
		public JadeGenerator(IUMLProject topElement)
		{
			mdlBrowser = new ModelBrowser(topElement);
			// Clear any existing patterns, and add the required PatternDefinitions.
			this.recognitor.ClearPatternDefinitions();

			this.recognitor.AddPatternDefinition(new JadePatternDefinition(recognitor));
			this.backendGen = new JavaBackendGenerator();
		}

		public override void Generate(string generationRoot)
		{
			// Derive the patterns in the recognizer.
      while(mdlBrowser.HasNext())
      {
				IElement element = mdlBrowser.GetNext();
        this.recognitor.Recognize(element);
      }

			this.backendGen.SetRecognizedPatterns(recognitor.GetRecognizedPatternsArray());
      // Generate
			FSDirectory codeDir = this.backendGen.GenerateFS();

			// The existing root is deleted recursively, so every file under it is lost, including
			// files not produced here.
			if (Directory.Exists(generationRoot))
				Directory.Delete(generationRoot, true);

			Directory.CreateDirectory(generationRoot);

			codeDir.WriteToDisk(generationRoot);
		}

		public string GetRecognizedPatternText()
		{
			string txt = "";
			foreach (Pattern pattern in this.recognitor.GetRecognizedPatterns())
			{
				// Each pattern gives a "name:class" line for its first element. APClass patterns
				// add one indented line per attribute and operation key.
				txt = txt + pattern.GetName() + ":" + ((IElement)pattern.Elements[0]).GetClassName() + "\n";
				if (pattern is APClass)
				{
					APClass apclass = (APClass)pattern;
					foreach (string attName in apclass.attributes.Keys)
						txt = txt + "   Att:" + attName + "\n";

					foreach (string opName in apclass.operations.Keys)
						txt = txt + "   Ops:" + opName + "\n";
				}
			}

			return txt;
		}
	}
}
