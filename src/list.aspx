<%@ Page Language="C#" AutoEventWireup="true" CodeFile="list.aspx.cs" Inherits="FAQ_List" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>FAQ</title></head>
<body>
<p><a href="edit.aspx">新增</a></p>
<asp:Repeater ID="rptFAQ" runat="server"><ItemTemplate>
<p><a href='edit.aspx?mode=upt&amp;id=<%# Eval("FAQID") %>'><%# Server.HtmlEncode((string)Eval("FAQTitle")) %></a></p>
</ItemTemplate></asp:Repeater>
</body>
</html>
