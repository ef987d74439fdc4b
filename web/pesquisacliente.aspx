<%@ Page language="c#" AutoEventWireup="false" Inherits="pesquisacliente.TWebForm3" %>
<html>
  <head>
    <title>Pesquisa de clientes</title>
  </head>
  <body>
    <form runat="server">
      Nome: <asp:TextBox id="txtPesquisa" runat="server" />
      <asp:ImageButton id="ImageButton1" runat="server" AlternateText="Pesquisar" /><br />
      <asp:DataGrid id="DataGrid1" runat="server">
        <Columns>
          <asp:ButtonColumn ButtonType="PushButton" CommandName="Select" Text="Selecionar" />
        </Columns>
      </asp:DataGrid>
    </form>
  </body>
</html>
