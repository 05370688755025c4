/*
 * Static helpers that turn StarUML elements into PSM type names and visibilities, and copy a UML
 * element's attributes and operations into an APClass. Type names come from model pathnames
 * converted to dotted names. Missing names and types get fallback values.
 */
using System;
using StarUML;
using PSMMetamodel;
using AMLGenerator;

namespace JadeGenerator
{
	/// <summary>
	/// Summary description for PSMUtils.
	/// </summary>

	public class PSMUtils	
	{
		public PSMUtils()
		{
		}

		/// <summary>
		/// For "::pkg::Order", this strips the leading "::", replaces the remaining separator to
		/// give "pkg.Order", then passes the result through GetSafeName. The pathname must be at
		/// least two characters long for Substring(0,2).
		/// </summary>
		public static string GetFullyQualifiedTypeName(StarUML.IUMLElement cls)
		{
			string typeName="";
			typeName=cls.Pathname;
			if(typeName.Substring(0,2)=="::" )
				typeName=typeName.Substring(2);
			typeName=typeName.Replace("::",".");
			typeName=AMLGenerator.Utils.GetSafeName(typeName);

			return typeName;
		}

		/// <summary>
		/// Every parameter is scanned, so if several are return-direction the last one wins. It
		/// uses the bound type when present, otherwise the type expression. An empty result becomes
		/// "void".
		/// </summary>
		public static string GetOperationReturnTypeName(StarUML.IUMLOperation op)
		{
			string returnType="";
			for(int i=0;i<op.GetParameterCount();i++)
				if(op.GetParameterAt(i).DirectionKind==StarUML.UMLParameterDirectionKind.pdkReturn)
					if(op.GetParameterAt(i).Type_!=null)
						returnType=GetFullyQualifiedTypeName(op.GetParameterAt(i).Type_);
					else returnType=op.GetParameterAt(i).TypeExpression;
			if(returnType!="")
				return returnType;
			else return "void";
		}

		/// <summary>
		/// Fallback order: the bound type element, then a non-empty type expression, then "Object".
		/// </summary>
		public static string GetTypeName(StarUML.IUMLStructuralFeature att)
		{
			string attType="";
					if(att.Type_!=null)
				attType=GetFullyQualifiedTypeName(att.Type_);
				else 	if(att.TypeExpression!=null&&att.TypeExpression!="")attType=att.TypeExpression;
							else  attType="Object";
			return attType;
		}

		public static void AddAttributesToPSMClass(APClass cls,System.Collections.IList attributes)
		{
			if(cls==null||attributes==null) return;

			// i counts only unnamed attributes. For example, the second unnamed attribute gets the
			// suffix Att1, however many named ones come before it.
			int i=0;
			foreach(StarUML.IUMLAttribute att in attributes)
			{
				string attName;
				if(att.Name!=""&&att.Name!=null)
					attName=att.Name;
				else
				{
					attName=att.GetClassName()+"Att"+i;
					i++;
				}
				string attType=PSMUtils.GetTypeName(att);
				cls.AddAttribute(new PSMMetamodel.ClassAttribute(attName,attType,GetVisibilityString(att.Visibility)));
			}
		}

		public static void AddAttributesToPSMClass(APClass cls, StarUML.IUMLGeneralizableElement baseElem)
		{
			AddAttributesToPSMClass(cls,AMLGenerator.Utils.GetAllAttributes(baseElem));
		}

		public static void AddOperationsToPSMClass(APClass cls,System.Collections.IList operations)
		{
			if(cls==null||operations==null) return;
			foreach(StarUML.IUMLOperation op in operations)
			{
				string opName="";
				// An operation with an empty name is named by its GUID instead.
				if(op.Name!="")
					opName=op.Name;
				else opName=op.GetGuid();
				cls.AddOperation(new PSMMetamodel.ClassOperation(opName,GetOperationReturnTypeName(op),null,GetVisibilityString(op.Visibility)));
			}
		}

		public static void AddOperationsToPSMClass(APClass cls,StarUML.IUMLGeneralizableElement baseElem)
		{
			AddOperationsToPSMClass(cls,AMLGenerator.Utils.GetAllOperations(baseElem));
		}

		public static string GetVisibilityString(StarUML.UMLVisibilityKind visibility)
		{
			string resultedVisibility="";


			// Package visibility maps to protected. Any kind not listed here leaves the string
			// empty.
			switch(visibility)
			{
			case StarUML.UMLVisibilityKind.vkPackage:
				resultedVisibility="protected";
				break;

			case StarUML.UMLVisibilityKind.vkPrivate:
				resultedVisibility="private";
				break;

			case StarUML.UMLVisibilityKind.vkProtected:
				resultedVisibility="protected";
				break;

			case StarUML.UMLVisibilityKind.vkPublic:
				resultedVisibility="public";
				break;
			}
			return resultedVisibility;
		}
	}
}
