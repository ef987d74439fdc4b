/*
 * ASP.NET application class whose lifecycle handlers are all empty; its only effects are a static
 * constructor that initializes the Global unit and then the DicasJS unit before the class is first
 * used, and a metaclass singleton that can create it.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Global
{
	[Borland.Delphi.TUnitName("Global")]
	public class TGlobal : System.Web.HttpApplication
	{
		private void InitializeComponent()
		{
		}
		
		/// <summary>
		/// ASP.NET wires these handlers by their Application_ and Session_ names; with empty
		/// bodies, start, request, error and end events pass with no extra work.
		/// </summary>
		protected void Application_Start(System.Object sender, System.EventArgs e)
		{
		}
		
		protected void Session_Start(System.Object sender, System.EventArgs e)
		{
		}
		
		protected void Application_BeginRequest(System.Object sender, System.EventArgs e)
		{
		}
		
		protected void Application_EndRequest(System.Object sender, System.EventArgs e)
		{
		}
		
		protected void Application_AuthenticateRequest(System.Object sender, System.EventArgs e)
		{
		}
		
		protected void Application_Error(System.Object sender, System.EventArgs e)
		{
		}
		
		protected void Session_End(System.Object sender, System.EventArgs e)
		{
		}
		
		protected void Application_End(System.Object sender, System.EventArgs e)
		{
		}
		
		public TGlobal()
		{
			// InitializeComponent is empty, so construction adds nothing beyond the base
			// HttpApplication.
			InitializeComponent();
		}

		static TGlobal()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.Global).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DicasJS.Units.DicasJS).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TGlobalClass : Borland.Delphi.ObjectClass
		{
			public static TGlobalClass TGlobalClassInstance = new TGlobalClass();
			
			public TGlobalClass()
			{
				FInstanceTypeHandle = typeof(TGlobal).TypeHandle;
			}
			
			static TGlobalClass()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TGlobal).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new TGlobal();
			}
		}
	}
}
