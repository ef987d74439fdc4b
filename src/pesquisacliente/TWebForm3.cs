/*
 * Customer search page: a name prefix typed by the user is matched case-insensitively against
 * CLIENTE, the ID and name columns are bound to a grid keyed by ID_CLIENTE, and a grid row command
 * stores that row's key in Session["ID"], the same session key the registration page loads from.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FirebirdSql.Data.FirebirdClient;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using uLib;

namespace pesquisacliente
{
	[Borland.Delphi.TUnitName("pesquisacliente")]
	public class TWebForm3 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtPesquisa;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
		protected FirebirdSql.Data.FirebirdClient.FbCommand fbPesquisa;

		private void InitializeComponent()
		{
			this.FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
			this.fbPesquisa = new FirebirdSql.Data.FirebirdClient.FbCommand();
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
			// FbConnection1
			this.FbConnection1.ConnectionString = "User=SYSDBA;Password=YOUR_PASSWORD;Database=C:\\CADASTRO.FDB;DataSource=localhost;Port" +
				"=3050;Dialect=3;Charset=NONE;Role=;Connection lifetime=0;Connection timeout=15;P" +
				"ooling=True;Packet Size=8192;Server Type=0";
			// fbPesquisa
			this.fbPesquisa.CommandText = "select ID_CLIENTE, NOME_CLIENTE from CLIENTE where UPPER(NOME_CLIENTE) like @NOME";
			this.fbPesquisa.Connection = this.FbConnection1;
			this.fbPesquisa.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@NOME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NOME_CLIENTE", System.Data.DataRowVersion.Current, null));
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			FbConnection1.Open();
			try
			{
				// Both sides are upper-cased and "%" is appended, so "ana" becomes "ANA%" and
				// matches names starting with ana in any case; a typed % or _ also acts as a LIKE
				// wildcard.
				fbPesquisa.Parameters[0].Value = txtPesquisa.Text.ToUpper() + "%";

				DataGrid1.DataSource = fbPesquisa.ExecuteReader();
				DataGrid1.DataKeyField = "ID_CLIENTE";
				// DataBind reads the whole reader here, before the finally block closes the
				// connection.
				DataGrid1.DataBind();
			}
			finally
			{
				FbConnection1.Close();
			}
		}
		
		private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// DataKeys, filled from ID_CLIENTE when the grid was bound, gives the ID at the
			// clicked row's index.
			Session["ID"] = DataGrid1.DataKeys[e.Item.ItemIndex];
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}

		static TWebForm3()
		{
			RuntimeHelpers.RunClassConstructor(typeof(pesquisacliente.Units.pesquisacliente).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class PesquisaClientePageClass : Borland.Delphi.ObjectClass
		{
			public static PesquisaClientePageClass PesquisaClientePageClassInstance = new PesquisaClientePageClass();
			
			public PesquisaClientePageClass()
			{
				FInstanceTypeHandle = typeof(TWebForm3).TypeHandle;
			}
			
			static PesquisaClientePageClass()
			{
				RuntimeHelpers.RunClassConstructor(typeof(TWebForm3).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				return new TWebForm3();
			}
		}
	}
}
