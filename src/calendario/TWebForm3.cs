/*
 * A popup page that picks a date and hands it back to the window that opened it. On first load it
 * selects today. When the selection changes, it registers a script that writes the date into the
 * opener's txtDataNascimento field and closes the popup.
 */
namespace calendario
{
   using System;
   using System.Text;
   using System.Web;
   using System.Web.SessionState;
   using System.Web.UI;
   using System.Web.UI.WebControls;
   using System.Web.UI.HtmlControls;
   
   public class TWebForm3 : System.Web.UI.Page
   {
      protected System.Web.UI.WebControls.Calendar Calendar1;

      private void InitializeComponent()
      {       
         this.Calendar1.SelectionChanged += new System.EventHandler(this.Calendar1_SelectionChanged);
         this.Load += new System.EventHandler(this.Page_Load);
      }

      private void Calendar1_SelectionChanged(object sender, System.EventArgs e)
      {
         string mData;
         
         // The "/" in a custom format is the current culture's date separator, so this gives
         // two-digit day and month and a four-digit year, split by that separator.
         mData = string.Format("{0:dd/MM/yyyy}", this.Calendar1.SelectedDate);
         System.Text.StringBuilder s = new StringBuilder();
         s.Append("<script language=\"JavaScript\">");
         s.Append("window.opener.document.forms[0]");
         s.Append("[\"txtDataNascimento\"].value=\"" + mData + "\"; window.close();");
         s.Append("</script>");
         // Registering under the key "client" at most once per request keeps a second block under
         // the same key from being added.
         if (!this.Page.IsClientScriptBlockRegistered("client"))
         {
            this.Page.RegisterClientScriptBlock("client", s.ToString());
         }
      }
      
      private void Page_Load(object sender, System.EventArgs e)
      {
         if (!this.IsPostBack)
         {
            this.Calendar1.SelectedDate = System.DateTime.Now;
         }
      }
      
      protected override void OnInit(System.EventArgs e)
      {
         // The handlers are wired before base.OnInit runs.
         this.InitializeComponent();
         base.OnInit(e);
      }
   }
}
