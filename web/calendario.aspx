<%@ Page language="c#" AutoEventWireup="false" Inherits="calendario.TWebForm3" %>
<html>
  <head>
    <title>Calendário</title>
  </head>
  <body>
    <form runat="server">
      <asp:Calendar id="Calendar1" runat="server" />
    </form>
  </body>
</html>
