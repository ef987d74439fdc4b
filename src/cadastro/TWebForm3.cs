/*
 * Customer form page backed by a Firebird CLIENTE table, with the current customer's ID kept in
 * Session["ID"]. On a first load with an ID in session it fills the fields through Select; the
 * image buttons clear the form, delete, save, or open popup windows for customer search and a
 * calendar. Save inserts when the session ID is missing or a byte 0 and updates otherwise, and a
 * successful insert stores the new ID so later saves update. Each data method opens the shared
 * connection, runs one command and closes it in a finally block.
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

namespace cadastro
{
	[Borland.Delphi.TUnitName("cadastro")]
	public class TWebForm3 : System.Web.UI.Page
	{
		protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
		protected FirebirdSql.Data.FirebirdClient.FbCommand fbSelect;
		protected System.Web.UI.WebControls.Label lblCodigo;
		protected System.Web.UI.WebControls.TextBox txtNome;
		protected System.Web.UI.WebControls.TextBox txtDataNascimento;
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton ImageButton3;
		protected System.Web.UI.WebControls.ImageButton ImageButton4;
		protected System.Web.UI.WebControls.ImageButton ImageButton5;

		private void InitializeComponent()
		{
			this.FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
			this.fbSelect = new FirebirdSql.Data.FirebirdClient.FbCommand();
			ImageButton5.Click += new System.Web.UI.ImageClickEventHandler(ImageButton5_Click);
			ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(ImageButton1_Click);
			ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(ImageButton2_Click);
			ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(ImageButton3_Click);
			ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(ImageButton4_Click);
			// FbConnection1
			this.FbConnection1.ConnectionString = "User=SYSDBA;Password=YOUR_PASSWORD;Database=C:\\CADASTRO.FDB;DataSource=localhost;Port" +
				"=3050;Dialect=3;Charset=NONE;Role=;Connection lifetime=0;Connection timeout=15;P" +
				"ooling=True;Packet Size=8192;Server Type=0";
			// fbSelect
			this.fbSelect.CommandText = "select * from CLIENTE where ID_CLIENTE = @ID";
			this.fbSelect.Connection = this.FbConnection1;
			this.fbSelect.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID_CLIENTE", System.Data.DataRowVersion.Current, null));
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Clears the form and reports success only when Delete removed at least one row; with
			// no match, the fields and session ID stay as they were.
			if (Delete())
			{
				LimpaTela();
				uLib.Units.uLib.MessageScript(Page, "Exclusão ralizada com sucesso!");
			}
		}
		
		private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append("<script language=\"JavaScript\">");
			sb.Append("window.open(\"pesquisacliente.aspx?act=cli\",");
			sb.Append("\"\", \"channelmode=yes, ");
			sb.Append("resizable=no,fullscreen=0, ");
			sb.Append("width=500, height=300\");");
			sb.Append("</script>");

			// Shares the "client" key with ImageButton5_Click, so at most one of the two popups is
			// registered per request.
			if (!this.Page.IsClientScriptBlockRegistered("client"))
                this.Page.RegisterClientScriptBlock("client", sb.ToString());
		}
		
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			LimpaTela();
		}
		
		private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// object.Equals with a boxed byte matches only the byte 0 that LimpaTela stores; a
			// zero of another numeric type, such as an int, counts as an existing ID and leads to
			// Update.
			if (Session["ID"] == null || object.Equals(Session["ID"], (byte)0))
			{
				if (Insert())
				{
					uLib.Units.uLib.MessageScript(Page, "Informação cadastrada com sucesso!");
				}
			}
			else if (Update())
			{
				uLib.Units.uLib.MessageScript(Page, "Atualização realizada com sucesso!");
			}
		}
		
		private void ImageButton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			sb.Append("<script language=\"JavaScript\">");
			sb.Append("window.open(\"calendario.aspx\",");
			sb.Append("\"\", \"channelmode=yes, ");
			sb.Append("resizable=no,fullscreen=0, ");
			sb.Append("width=240, height=230\");");
			sb.Append("</script>");

			if (!this.Page.IsClientScriptBlockRegistered("client"))
                this.Page.RegisterClientScriptBlock("client", sb.ToString());
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only the first GET loads data, so a postback keeps what the user typed. After
			// LimpaTela the session holds byte 0, which still passes this test and runs Select
			// with ID 0.
			if (!IsPostBack && Session["ID"] != null)
			{
				Select();
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Marks the form as new by storing byte 0, which ImageButton3_Click then treats as no
		/// current customer.
		/// </summary>
		internal void LimpaTela()
		{
			Session["ID"] = (byte)0;
			lblCodigo.Text = "";
			txtNome.Text = "";
			txtDataNascimento.Text = "";
		}
		
		internal void Select()
		{
			FbConnection1.Open();
			try
			{
				// Session["ID"] goes straight into the Integer parameter, whether it came from a
				// grid key, an insert or LimpaTela.
				fbSelect.Parameters[0].Value = Session["ID"];

				FbDataReader dr = fbSelect.ExecuteReader();
				// Only the first matching row is used; if none matches, the fields keep their
				// current text.
				if (dr.Read())
				{
					lblCodigo.Text = dr["ID_CLIENTE"].ToString();
					txtNome.Text = dr["NOME_CLIENTE"].ToString();
					// Day/month/year order with two-digit day and month; the slash is replaced by
					// the current culture's date separator.
					txtDataNascimento.Text = String.Format("{0:dd/MM/yyyy}", dr["DATA_NASCIMENTO"]);
				}
				dr.Close();
			}
			finally
			{
				FbConnection1.Close();
			}
		}
		
		internal bool Delete()
		{
			FbConnection1.Open();
			try
			{
				FirebirdSql.Data.FirebirdClient.FbCommand fbDelete = 
					new FirebirdSql.Data.FirebirdClient.FbCommand("delete from CLIENTE where ID_CLIENTE = @ID", FbConnection1);
				fbDelete.Parameters.Add("@ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 4, "ID_CLIENTE").Value = Session["ID"];

				return fbDelete.ExecuteNonQuery() > 0;
			}
			finally
			{
				FbConnection1.Close();
			}
		}
		
		internal bool Insert()
		{
			FbConnection1.Open();
			try
			{
				// With no column list, the three values fill CLIENTE's columns in table order, so
				// the table must have exactly these three columns in that order.
				FirebirdSql.Data.FirebirdClient.FbCommand fbInsert = 
					new FirebirdSql.Data.FirebirdClient.FbCommand("insert into CLIENTE values (@ID, @NOME, @DATA)", FbConnection1);
				// GetId runs on the already open connection, and the generator stays stepped even
				// if the insert below fails.
				fbInsert.Parameters.Add("@ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 4, "ID_CLIENTE").Value = GetId("GEN_CLIENTE_ID");
				fbInsert.Parameters.Add("@NOME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, "NOME_CLIENTE").Value = txtNome.Text;
				// Convert.ToDateTime parses with the current culture and throws FormatException on
				// text it cannot read; the finally block still closes the connection.
				fbInsert.Parameters.Add("@DATA", FirebirdSql.Data.FirebirdClient.FbDbType.Date, 0, "DATA_NASCIMENTO").Value = Convert.ToDateTime(txtDataNascimento.Text);

				bool Inserted = fbInsert.ExecuteNonQuery() > 0;
				// The saved customer becomes the page's current one, so the next save updates it.
				if (Inserted)
				{
					Session["ID"] = fbInsert.Parameters["@ID"].Value;
				}
				return Inserted;
			}
			finally
			{
				FbConnection1.Close();
			}
		}

		internal bool Update()
		{
			FbConnection1.Open();
			try
			{
				FirebirdSql.Data.FirebirdClient.FbCommand fbUpdate =
					new FirebirdSql.Data.FirebirdClient.FbCommand("update CLIENTE set NOME_CLIENTE = @NOME, DATA_NASCIMENTO = @DATA where ID_CLIENTE = @ID", FbConnection1);
				fbUpdate.Parameters.Add("@NOME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 50, "NOME_CLIENTE").Value = txtNome.Text;
				// Unlike Insert, the date is passed as the raw text box string rather than a
				// DateTime.
				fbUpdate.Parameters.Add("@DATA", FirebirdSql.Data.FirebirdClient.FbDbType.Date, 0, "DATA_NASCIMENTO").Value = txtDataNascimento.Text;
				fbUpdate.Parameters.Add("@ID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 4, "ID_CLIENTE").Value = Session["ID"];

				// False when no row has the session ID, and then no success message is shown.
				return fbUpdate.ExecuteNonQuery() > 0;
			}
			finally
			{
				FbConnection1.Close();
			}
		}
		
		/// <summary>
		/// Takes the next ID: GEN_ID with step 1 adds 1 to the generator and returns the result in
		/// one statement, so two saves at once never get the same ID. Example: at 41 it returns 42
		/// and leaves the generator at 42. The connection must already be open, and
		/// aGenerator goes into the SQL text as a name, so it must name an existing generator.
		/// </summary>
		internal Int32 GetId(String aGenerator)
		{
			// RDB$DATABASE has one row, so the generator steps once.
			FirebirdSql.Data.FirebirdClient.FbCommand fbGenerator = new FirebirdSql.Data.FirebirdClient.FbCommand("select GEN_ID(" + aGenerator + ", 1) from RDB$DATABASE", FbConnection1);
			FirebirdSql.Data.FirebirdClient.FbDataReader dr = fbGenerator.ExecuteReader();
			dr.Read();
			// Convert.ToInt32 throws OverflowException once the generator value passes
			// Int32.MaxValue.
			Int32 Result = Convert.ToInt32(dr[0]);
			dr.Close();

			return Result;
		}

		static TWebForm3()
		{
			RuntimeHelpers.RunClassConstructor(typeof(cadastro.Units.cadastro).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CadastroPageClass : Borland.Delphi.ObjectClass
		{
			public static CadastroPageClass CadastroPageClassInstance = new CadastroPageClass();
			
			public CadastroPageClass()
			{
				FInstanceTypeHandle = typeof(TWebForm3).TypeHandle;
			}
			
			static CadastroPageClass()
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
