/*
 * Placeholder page: OnInit attaches Page_Load, whose body is empty, and the static constructor
 * runs the WebForm2 unit's initialization before first use; it adds no behavior of its own.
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

namespace WebForm2
{
	[Borland.Delphi.TUnitName("WebForm2")]
	public class TWebForm2 : System.Web.UI.Page
	{
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(Page_Load);
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Handlers are attached before base.OnInit, the same order the other pages use, so
		/// Page_Load is in place when Load fires.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}

		static TWebForm2()
		{
			RuntimeHelpers.RunClassConstructor(typeof(WebForm2.Units.WebForm2).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TWebForm2Class : Borland.Delphi.ObjectClass
		{
			public static TWebForm2Class TWebForm2ClassInstance = new TWebForm2Class();
			
			public TWebForm2Class()
			{
				FInstanceTypeHandle = typeof(TWebForm2).TypeHandle;
			}
			
			static TWebForm2Class()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TWebForm2).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new TWebForm2();
			}
		}
	}
}
