/*
 * Host startup hook: keeps a new application object, which later menu actions ask for the open
 * project.
 */
using System;
using System.Windows.Forms;

namespace AMLJadeAddIn
{
    public partial class AMLJadeAddIn : StarUML.IStarUMLAddIn
    {
        #region IStarUMLAddIn Members
        public void InitializeAddIn()
        {
            starUML = new StarUML.StarUMLApplication();
        }
        #endregion
    }
}
