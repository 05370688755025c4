/*
 * Builds Java source text from an in-memory model: ClassAttribute describes fields and parameters,
 * ClassOperation describes methods with parameters kept in insertion order, and JavaClass collects
 * package, imports, parents, fields and methods and renders them in GetCode. WriteToDisk appends
 * ".java" to the file name, renders the code, tab-indents it with
 * SourceCodeProcessor.MakeSimpleIndent, then hands the result to the FSFile base write. GetCode
 * adds no leading whitespace to the lines it builds, which the indenter relies on.
 */
using System;
using AMLGenerator;
using System.Collections;


namespace JavaBackend
{
	public class ClassAttribute
	{

		public string Name;
		public string Type;
		public string Visibility;

		public ClassAttribute(string name, string type, string visibility)
		{
			this.Name = name;
			this.Type = type;
			this.Visibility = visibility;
		}

		/// <summary>
		/// Visibility defaults to "protected".
		/// </summary>
		public ClassAttribute(string name, string type)
			:this(name, type, "protected")
		{
		}
		
		
	}//end ClassAttribute


	public class ClassOperation
	{

		public string Visibility;

		public string Name;
		public string ReturnType;
		public System.Collections.Specialized.OrderedDictionary Parameters;
		public string body;

		/// <summary>
		/// The shorter constructors chain down, so a bare name gives a protected void operation
		/// with no parameters.
		/// </summary>
		public ClassOperation(string name)
			:this(name, "void")
		{
		}
		public ClassOperation(string name, string returnType)
			:this(name, returnType, null)
		{
		}
		public ClassOperation(string name, string returnType, ClassAttribute[] parameters)
			:this(name, returnType, parameters, "protected")
		{
		}

		/// <summary>
		/// Parameters are keyed by parameter name, so two with the same name make Add throw; a null
		/// array leaves the list empty.
		/// </summary>
		public ClassOperation(string name, string returnType, ClassAttribute[] parameters, string visibility)
		{
			this.Visibility = visibility;

			this.Name = name;
			this.ReturnType = returnType;
			this.Parameters = new System.Collections.Specialized.OrderedDictionary();
			this.body = "";
			if(parameters != null)
				foreach(ClassAttribute p in parameters) this.Parameters.Add(p.Name, p);
		}
		


	}//end ClassOperation



	public class JavaClass: AMLGenerator.FSFile
	{
		/// <summary>
		/// GetCode reads these static values; the constructor also sets same-named members on
		/// FSFile to the same strings.
		/// </summary>
		public static string LF = "\n";
		public static string EL = ";";
		public static string ELLF =";\n";
		public static string INDENT ="  ";

		public string package;
		public ArrayList imports;
		public string classComment;
		public ArrayList parentClassNames;
		public Hashtable operations;
		public Hashtable attributes;

		public JavaClass(string name)
			:base(name)
		{

			this.imports = new ArrayList();
			this.parentClassNames = new ArrayList();
			this.operations = new Hashtable();
			this.attributes = new Hashtable();
			base.LF = "\n";
			base.EL = ";";
			base.INDENT="  ";

			this.name = name;
			this.package = "";
			this.classComment = "";
		}
	
		public JavaClass()
			:this("")
		{
			
		}


		public void AddImport(string importedPackageName)
		{
			imports.Add(importedPackageName);
		}


		public void AddParentClassName(string parentClassName)
		{
			parentClassNames.Add(parentClassName);
		}



		public void AddOperation(ClassOperation op)
		{
			// Operations are keyed by name, so a second operation with the same name replaces the
			// first and overloads cannot be held; output order follows the Hashtable, not insertion.
			operations[op.Name] = op;
		}


		public ClassOperation GetOperation(string opName)
		{
			if(operations.ContainsKey(opName))
				return (ClassOperation)operations[opName];
			else return null;
		}

		public void RemoveOperation(string opName)
		{
			if(operations.ContainsKey(opName))
				operations.Remove(opName);
		}

		/// <summary>
		/// Unlike AddOperation, a duplicate field name makes Hashtable.Add throw rather than
		/// replace.
		/// </summary>
		public void AddAttribute(ClassAttribute at)
		{
			attributes.Add(at.Name, at);
		}


		/// <summary>
		/// An empty package skips the package line, and each import gets ".*", so "java.util"
		/// renders as "import java.util.*;". Fields and methods come out in Hashtable enumeration
		/// order.
		/// </summary>
		public override string GetCode()
		{			
			string c = "";
			if(package != "") c += "package " + package + EL + LF;
			foreach(string p in imports) c += "import "+ p + ".*" + EL + LF;
			c+= "public class " + name + " ";
			if(this.parentClassNames.Count>0) 
			{
				c+= "extends ";
				foreach(string p in parentClassNames) c+= p + ", ";
				// Drops the trailing ", ", so parents A and B give "extends A, B".
				c= c.Substring(0, c.Length-2);
			}
			c+=LF;
			c+="{"+LF;
			foreach(ClassAttribute at in this.attributes.Values) c += at.Visibility + " " + at.Type  + " " + at.Name + EL + LF;
			c+=LF;
			foreach(ClassOperation o in this.operations.Values)
			{
				c+= o.Visibility + " " + o.ReturnType + " "  + o.Name + "(";
				foreach(ClassAttribute p in o.Parameters.Values) c+= p.Type + " " + p.Name + ", ";
				// Trims the trailing ", " only when at least one parameter was written, leaving
				// "()" intact otherwise.
				if(o.Parameters.Count>0) c=c.Substring(0, c.Length-2);
				c+= ")" + LF;
				c+="{"+LF;
				c+=o.body+LF;
				c+="}" +LF+LF;
			}
			c+="}" +LF+LF;

			return c;
		}

		public override void WriteToDisk(string path)
		{

			// Any name already containing ".java" anywhere is left as is.
			if(fsName.IndexOf(".java") < 0) fsName += ".java";
			text = GetCode();

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			System.IO.StringReader sr = new System.IO.StringReader(text);
			System.IO.StringWriter sw = new System.IO.StringWriter(sb);

			SourceCodeProcessor.MakeSimpleIndent(sr, sw);
			sr.Close(); sw.Close();
			text = sb.ToString();


			// text now holds the indented code when the base write runs.
			base.WriteToDisk(path);

		}

	}//end JavaClass




	public class SourceCodeProcessor
	{
		public SourceCodeProcessor()
		{
		}

		/// <summary>
		/// Indents by leading character only, so lines must arrive unindented: a line starting "{"
		/// or "case" keeps the current depth and deepens the lines after it; "}" shifts left at
		/// once, including itself, and "break" keeps the current depth and shifts the lines after
		/// it left. Depth is never clamped, so extra closing braces drive it negative and yield no
		/// tabs.
		/// </summary>
		public static  void MakeSimpleIndent(System.IO.TextReader sr, System.IO.TextWriter sw)
		{
			string s =sr.ReadLine();
		

			int indNum = 0;

			while(s!=null)
			{		

				string prefix;
				if(s!="") prefix = s.Substring(0,1);
				else prefix = "";
				// ind is this line's depth before adjustment and nextInd the depth for later
				// lines; for "{", "x;", "}" from depth 0 the lines print at depths 0, 1 and 0.
				int ind  = indNum;
				int nextInd = indNum;
				if(prefix=="{") 
					nextInd++;
				else if(prefix=="}") 
					nextInd--;
				else if(s.Length >=4  && s.Substring(0,4) == "case")
					nextInd++;
				else if(s.Length >=5  && s.Substring(0,5) == "break")
					nextInd--;
		
				if(prefix=="{" || 
					s.Length >=4  && s.Substring(0,4) == "case" ||
					s.Length >=5  && s.Substring(0,5) == "break" 
					) 
					indNum = ind;
				else
					indNum = nextInd;
	
				string tabs = "";
				for(int i=0; i <  indNum; i++ )
					tabs = "\t"+tabs;
	
				s = tabs+s;
				indNum = nextInd;
				sw.WriteLine(s);
				s=sr.ReadLine();
			}
		}

		public static void MakeSimpleIndent(string filePath)
		{
			// The original is copied to a "_orig" file, overwriting any earlier copy, then read
			// back from that copy while the original path is rewritten; the copy stays on disk.
			string filePath0 = filePath + "_orig";
			
			System.IO.File.Copy(filePath, filePath0, true);
		
			System.IO.StreamReader sr = System.IO.File.OpenText(filePath0);
			System.IO.StreamWriter sw = System.IO.File.CreateText(filePath);

			MakeSimpleIndent(sr, sw);
			sr.Close();
			sw.Close();
		}


	}//end SourceCodeProcessor

}
