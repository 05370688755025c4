using System;
using System.Windows.Forms;

namespace AMLJadeAddIn
{
    public partial class AMLJadeAddIn : StarUML.IStarUMLAddIn
    {
        StarUML.IStarUMLApplication starUML;
        StarUML.IUMLProject umlProject;

        public AMLJadeAddIn()
		{
		}

        #region IStarUMLAddIn Members
        public void FinalizeAddIn()
        {
        }

        public void DoMenuAction(int ActionID)
        {
            // The project is fetched again on every action, so later calls see the currently open
            // project.
            umlProject = starUML.GetProject();
            MessageBox.Show("Project " + umlProject.Title + " assigned");

            switch(ActionID)
            {
                case 1:
                    try
                    {
                        MessageBox.Show("UML Model:" + DumpModel(umlProject));
                    }
                    catch(Exception Ex)
                    {
                        MessageBox.Show(Ex.Source +" "+ Ex.Message);
                        // Rethrowing with "throw Ex" resets the stack trace to this method; the
                        // "finished" message is skipped.
                        throw Ex;
                    }
                    MessageBox.Show("Action " + ActionID + " finished");

                    break;
            }
        }
        #endregion
        public String BrowseModel()
        {
		    String RetValue = "";
  		    int OwnedElementCount = umlProject.GetOwnedElementCount();
		    int i;
		    for (i = 0; i < OwnedElementCount; i++)
		    {
                        RetValue = RetValue + " " + umlProject.GetOwnedElementAt(i).Name;
		        StarUML.IUMLElement elem = umlProject.GetOwnedElementAt(i);
		        int j;
		        for (j = 0; j < elem.GetViewCount(); j++)
				    RetValue = RetValue + " Views:" +  elem.GetViewAt(j).OwnerDiagramView.GetClassName();
            }   
  
        
		    MessageBox.Show(RetValue);
		    // Always returns an empty string; the listing is only shown in the message box.
		    return "";
        }

        public string DumpModel(StarUML.IUMLNamespace owner)
        {
            string RetValue = "";
   
            RetValue = RetValue + " [" + owner.Name +"]";
            int j;
            for (j = 0; j < owner.GetViewCount(); j++)
                if (owner.GetViewAt(j).ContainerView != null)
	                RetValue = RetValue + " Views:" + owner.GetViewAt(j).ContainerView.GetClassName();

		    int i;
		    for (i = 0; i < owner.GetOwnedElementCount(); i++)
		    {
                StarUML.IUMLElement elem = owner.GetOwnedElementAt(i);
				// Recursion follows only elements that are namespaces, so depth matches the
				// namespace nesting. A very deep tree can exhaust the stack.
				if (elem.IsKindOf("UMLNamespace"))
					RetValue = RetValue + " " + DumpModel((StarUML.IUMLNamespace)elem);
            }       
		    // Result is one flat string: each namespace as " [Name]", then its container view
		    // class names, then its nested namespaces depth-first. Non-namespace children are
		    // skipped.
		    return RetValue;
        }

    }
}
