/*
 * Edits one dependent record in a Firebird DEPENDENTES table through a web form. Session["DEP"]
 * holds the current dependent's id and Session["ID"] the client's id. The Select, Delete, Insert
 * and Update methods read these as command parameters, and each opens the shared connection and
 * closes it in a finally block. The buttons drive the flow: clear, delete, save (insert or update,
 * chosen by DEP), reload, and a popup that opens the client search. On a first load with DEP set,
 * the record is read into the form.
 */
namespace dependente
{
   using System;
   using System.Data;
   using System.Drawing;
   using System.Web;
   using System.Web.SessionState;
   using System.Web.UI;
   using System.Web.UI.WebControls;
   using System.Web.UI.HtmlControls;
   using System.Text;
   using FirebirdSql.Data.FirebirdClient;

   public class TWebForm3 : System.Web.UI.Page
   {
      protected System.Web.UI.WebControls.Label lblCodigo;
      protected System.Web.UI.WebControls.TextBox txtNome;
      protected System.Web.UI.WebControls.ImageButton ImageButton1;
      protected System.Web.UI.WebControls.ImageButton ImageButton2;
      protected System.Web.UI.WebControls.ImageButton ImageButton3;
      protected System.Web.UI.WebControls.ImageButton ImageButton4;
      protected System.Web.UI.WebControls.TextBox txtNomeCliente;
      protected System.Web.UI.WebControls.ImageButton ImageButton5;
      /// <summary>
      /// One connection is shared by every command on the page. Its open and close are paired
      /// within each data method.
      /// </summary>
      protected FirebirdSql.Data.FirebirdClient.FbConnection FbConnection1;
      /// <summary>
      /// Built once in InitializeComponent, and reused by Select with only its parameter value
      /// changed.
      /// </summary>
      protected FirebirdSql.Data.FirebirdClient.FbCommand fbSelect;

      private void InitializeComponent()
      {
         FbConnection1 = new FirebirdSql.Data.FirebirdClient.FbConnection();
         fbSelect = new FirebirdSql.Data.FirebirdClient.FbCommand();
         ImageButton5.Click += new System.Web.UI.ImageClickEventHandler(ImageButton5_Click);
         ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(ImageButton1_Click);
         ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(ImageButton2_Click);
         ImageButton3.Click += new System.Web.UI.ImageClickEventHandler(ImageButton3_Click);
         ImageButton4.Click += new System.Web.UI.ImageClickEventHandler(ImageButton4_Click);
         this.Load += new System.EventHandler(this.Page_Load);
         FbConnection1.ConnectionString = "User=SYSDBA;Password=YOUR_PASSWORD;Database=C:\\CADASTRO.FDB;DataSource=localhost;Po"
            + "rt=3050;Dialect=3;Charset=NONE;Role=;Connection lifetime=0;Connection timeout=" +
            "15;Pooling=True;Packet Size=8192;Server Type=0";
         fbSelect.CommandText = 
            "SELECT DEPENDENTES.ID_DEPENDENTE, DEPENDENTES.ID_CLIENTE, CLIENTE.NOME_CLIENTE, DEPENDENTES.NOME_DEPENDENTE\r\n" +
            "FROM DEPENDENTES\r\n" +
            "   INNER JOIN CLIENTE ON (DEPENDENTES.ID_CLIENTE = CLIENTE.ID_CLIENTE)\r\n" +
            "where DEPENDENTES.ID_DEPENDENTE = @ID";
         fbSelect.Connection = FbConnection1;
         fbSelect.Parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("@ID", FbDbType.VarChar, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID_DEPENDENTE", System.Data.DataRowVersion.Current, null));
      }

      internal void LimpaTela()
      {
         // A boxed byte 0, not null, marks "no record yet", which ImageButton3_Click tests for to
         // choose insert.
         this.Session["DEP"] = (byte)0;
         this.lblCodigo.Text = "";
         this.txtNome.Text = "";
         this.txtNomeCliente.Text = "";
      }
      
      internal void Select()
      {
         FbDataReader drSelect;
         
         this.FbConnection1.Open();
         try
         {
            // If DEP is still the byte 0 set by LimpaTela, the query runs with that value.
            this.fbSelect.Parameters[0].Value = this.Session["DEP"];
            drSelect = this.fbSelect.ExecuteReader();
            // If no row matches, the fields keep their current text.
            if (drSelect.Read())
            {
               this.lblCodigo.Text = drSelect["ID_DEPENDENTE"].ToString();
               this.txtNome.Text = drSelect["NOME_DEPENDENTE"].ToString();
               this.txtNomeCliente.Text = drSelect["NOME_CLIENTE"].ToString();
            }
            drSelect.Close();
         }
         finally
         {
            this.FbConnection1.Close();
         }
      }
      
      internal bool Delete()
      {
         FbCommand Cmd;
         
         this.FbConnection1.Open();
         try
         {
            Cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("delete from DEPENDENTES where ID_DEPENDENTE = @ID", 
                    this.FbConnection1);
            // The result is true only when at least one row was removed. ImageButton2_Click clears
            // the form only in that case.
            Cmd.Parameters.Add("@ID", FbDbType.Integer, 4, "ID_DEPENDENTE").Value = this.Session["DEP"];
            return Cmd.ExecuteNonQuery() > 0;
         }
         finally
         {
            this.FbConnection1.Close();
         }
      }
      
      internal bool Insert()
      {
         FbCommand Cmd;
         
         this.FbConnection1.Open();
         try
         {
            // No column list is given, so the three values fill the table's columns in their
            // declared order: id, client, name.
            Cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(@"insert into DEPENDENTES values (@ID, @IDCLIENTE, @NOME)", 
                    this.FbConnection1);
            // GetId runs here while the connection is open, as its precondition requires, so the
            // new id is drawn before the row is written.
            Cmd.Parameters.Add("@ID", FbDbType.Integer, 4, "ID_DEPENDENTE").Value = this.GetId("GEN_DEPENDENTES_ID");
            Cmd.Parameters.Add("@IDCLIENTE", FbDbType.Integer, 4, "ID_CLIENTE").Value = this.Session["ID"];
            Cmd.Parameters.Add("@NOME", FbDbType.VarChar, 50, "NOME_DEPENDENTE").Value = this.txtNome.Text;
            bool Inserted = Cmd.ExecuteNonQuery() > 0;
            // The saved dependent becomes the page's current one.
            if (Inserted)
            {
               // The stored value is the int from GetId. A later save therefore no longer equals
               // byte 0 and takes the update branch.
               this.Session["DEP"] = Cmd.Parameters["@ID"].Value;
            }
            return Inserted;
         }
         finally
         {
            this.FbConnection1.Close();
         }
      }
      
      internal bool Update()
      {
         FbCommand Cmd;
         
         this.FbConnection1.Open();
         try
         {
            Cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("update DEPENDENTES set NOME_DEPENDENTE = @NOME, ID_CLIENTE = @IDCLIENTE where ID_DEPENDENTE = @ID", 
                    this.FbConnection1);
            // Both the name and the owning client are rewritten from the form and the session for
            // the row whose id is in DEP.
            Cmd.Parameters.Add("@ID", FbDbType.Integer, 4, "ID_DEPENDENTE").Value = this.Session["DEP"];
            Cmd.Parameters.Add("@IDCLIENTE", FbDbType.Integer, 4, "ID_CLIENTE").Value = this.Session["ID"];
            Cmd.Parameters.Add("@NOME", FbDbType.VarChar, 50, "NOME_DEPENDENTE").Value = this.txtNome.Text;
            return Cmd.ExecuteNonQuery() > 0;
         }
         finally
         {
            this.FbConnection1.Close();
         }
      }
      
      /// <summary>
      /// Precondition: FbConnection1 is already open, because this method neither opens nor closes
      /// it. GEN_ID with step 1 adds one to the generator and returns the result in one statement,
      /// so two saves at once never share an id. For example, a generator at 41 yields 42 and is
      /// left at 42.
      /// </summary>
      internal int GetId(string aGenerator)
      {
         FbDataReader drGen;
         int Result;
         
         // The generator name goes into the SQL text directly, so it must be a valid generator
         // identifier.
         FbCommand Cmd = new FirebirdSql.Data.FirebirdClient.FbCommand("select GEN_ID(" + aGenerator + ", 1) from RDB$DATABASE", 
                 this.FbConnection1);
         drGen = Cmd.ExecuteReader();
         // RDB$DATABASE holds exactly one row, so this read yields the single generated value.
         drGen.Read();
         Result = Convert.ToInt32(drGen[0]);
         drGen.Close();
         return Result;
      }

      private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         this.LimpaTela();
      }
      
      private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         if (this.Delete())
         {
            this.LimpaTela();
            // The form is cleared and the message shown only when a row was actually deleted.
            uLib.Units.uLib.MessageScript(this.Page, "Exclusão ralizada com sucesso!");
         }
      }
      
      private void ImageButton3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         // A null session value or a boxed byte 0 is a new record. An int 0 is not equal to the
         // byte and takes the update branch.
         if (this.Session["DEP"] == null || object.Equals(this.Session["DEP"], (byte)0))
         {
            if (this.Insert())
            {
               uLib.Units.uLib.MessageScript(this.Page, "Informação cadastrada com sucesso!");
            }
         }
         else
         {
            if (this.Update())
            {
               uLib.Units.uLib.MessageScript(this.Page, "Atualização realizada com sucesso!");
            }
         }
      }
      
      private void ImageButton4_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         this.Select();
      }
      
      private void ImageButton5_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         System.Text.StringBuilder s;
         
         s = new StringBuilder();
         s.Append("<script language=\"JavaScript\">");
         // Opens the client search in a 500 by 300 window, with act=dep in the query string. The
         // shared "client" key means only one script block is registered per request.
         s.Append("window.open(\"pesquisacliente.aspx?act=dep\",");
         s.Append("\"\", \"channelmode=yes, ");
         s.Append("resizable=no,fullscreen=0, ");
         s.Append("width=500, height=300\");");
         s.Append("</script>");
         if (!this.Page.IsClientScriptBlockRegistered("client"))
         {
            this.Page.RegisterClientScriptBlock("client", s.ToString());
         }
      }
      
      private void Page_Load(object sender, System.EventArgs e)
      {
         // Loads from the database only on the first request. Postbacks keep the field values
         // posted back from the page.
         if (!this.IsPostBack && this.Session["DEP"] != null)
         {
            this.Select();
         }
      }
      
      protected override void OnInit(System.EventArgs e)
      {
         // The buttons' Click handlers and Load are attached before base.OnInit.
         this.InitializeComponent();
         base.OnInit(e);
      }
   }
}
