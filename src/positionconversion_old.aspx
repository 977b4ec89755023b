<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="positionconversion_old.aspx.cs" Inherits="PositionConversion_Old" %>
<%@ Register TagPrefix="ft" Namespace="FTWebControl" Assembly="BackEnd" %>
<html>
<head>
    <title>Position Conversion</title>
    <script type="text/javascript">
        function ClosePage()
        {
            window.close();
        }
    </script>
</head>
<body>
    <form id="frmPosConv" runat="server">
        <div id="ocDiv" runat="server">
            <div id="divConv" runat="server"></div>
            <ft:FTWebLabel ID="FTWebLabel4" runat="server" Text="Scrip" />
            <ft:FTWebLabel ID="lblScripDesc" runat="server" />
            <asp:TextBox ID="txtQty" runat="server" />
            <input type="hidden" id="hidPosQty" runat="server" />
            <ft:FTWebButton ID="imgSubmit" runat="server" Text="Submit" OnClick="imgSubmit_Click"
                OnClientClick="document.getElementById('hidPosQty').value = document.getElementById('txtQty').value;" />
            <ft:FTWebButton ID="ImageCLear" runat="server" Text="Clear" UseSubmitBehavior="false"
                OnClientClick="document.getElementById('txtQty').value = ''; return false;" />
            <asp:CustomValidator ID="cvPosCon" runat="server" OnServerValidate="cvScripProfile_ServerValidate" Display="None" />
            <asp:ValidationSummary ID="vsPosConv" runat="server" />
            <ft:FTWebLabel ID="lblStatus" runat="server" />
        </div>
    </form>
</body>
</html>
