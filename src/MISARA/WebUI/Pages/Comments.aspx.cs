/*
 * Code-behind for the comments page; Page_Load does nothing, so the page renders only its markup
 * and designer-declared controls.
 */
using MISARA.WebUI.Common;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Entities;
using System.Xml.Serialization;

namespace MISARA.WebUI.Pages
{
    public partial class Comments : System.Web.UI.Page
    {
      

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        

        

    }
}
