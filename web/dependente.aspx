<%@ Page language="c#" AutoEventWireup="false" Inherits="dependente.TWebForm3" %>
<html>
  <head>
    <title>Cadastro de dependentes</title>
  </head>
  <body>
    <form runat="server">
      Código: <asp:Label id="lblCodigo" runat="server" /><br />
      Nome: <asp:TextBox id="txtNome" runat="server" /><br />
      Cliente: <asp:TextBox id="txtNomeCliente" runat="server" />
      <asp:ImageButton id="ImageButton5" runat="server" AlternateText="Pesquisar" /><br />
      <asp:ImageButton id="ImageButton1" runat="server" AlternateText="Novo" />
      <asp:ImageButton id="ImageButton2" runat="server" AlternateText="Excluir" />
      <asp:ImageButton id="ImageButton3" runat="server" AlternateText="Salvar" />
      <asp:ImageButton id="ImageButton4" runat="server" AlternateText="Carregar" />
    </form>
  </body>
</html>
