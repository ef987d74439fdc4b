<%@ Page language="c#" AutoEventWireup="false" Inherits="WebForm1.TWebForm1" %>
<html>
  <head>
    <title>WebForm1</title>
    <script language="JavaScript">
      function AlertMessage() { alert('Mensagem do JavaScript'); }
      function OpenWindow() { window.open('WebForm2.aspx', '', 'width=400, height=300'); }
    </script>
  </head>
  <body>
    <form runat="server">
      <asp:Button id="Button1" runat="server" Text="Alert" />
      <asp:Button id="Button2" runat="server" Text="Alert no servidor" />
      <asp:Button id="Button3" runat="server" Text="Abrir janela" />
    </form>
  </body>
</html>
