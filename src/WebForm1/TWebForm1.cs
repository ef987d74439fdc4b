/*
 * Page with three buttons that show client-side script two ways. On every load, Button1 and
 * Button3 get onclick attributes that call the browser functions AlertMessage() and OpenWindow(),
 * with no server-side Click handler. Button2 instead has a server handler that registers a script
 * block, so the returned page shows an alert when it loads.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace WebForm1
{
	[Borland.Delphi.TUnitName("WebForm1")]
	public class TWebForm1 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Button Button3;

		private void InitializeComponent()
		{
			Button2.Click += new System.EventHandler(Button2_Click);
			this.Load += new System.EventHandler(Page_Load);
		}
		
		private void Button2_Click(System.Object sender, System.EventArgs e)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("<script language=\"JavaScript\">");
			sb.Append("alert('Mensagem do JavaScript - Delphi');");
			sb.Append("</script>");

			// Registered under the key "client"; if that key is already taken in this request,
			// this block is skipped.
			if (!this.Page.IsClientScriptBlockRegistered("client"))
                this.Page.RegisterClientScriptBlock("client", sb.ToString());
		}
		
		private void Page_Load(System.Object sender, System.EventArgs e)
		{
			Button1.Attributes.Add("onclick", "javascript:AlertMessage()");
			Button3.Attributes.Add("onclick", "javascript:OpenWindow()");
		}

		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Load and Click handlers are
		/// attached before those events fire.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}

		static TWebForm1()
		{
			RuntimeHelpers.RunClassConstructor(typeof(WebForm1.Units.WebForm1).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TWebForm1Class : Borland.Delphi.ObjectClass
		{
			public static TWebForm1Class TWebForm1ClassInstance = new TWebForm1Class();
			
			public TWebForm1Class()
			{
				FInstanceTypeHandle = typeof(TWebForm1).TypeHandle;
			}
			
			static TWebForm1Class()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TWebForm1).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new TWebForm1();
			}
		}
	}
}
