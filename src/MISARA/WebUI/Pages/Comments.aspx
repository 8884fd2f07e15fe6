<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Comments.aspx.cs" Inherits="MISARA.WebUI.Pages.Comments" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Comments</title>
    <script src="../node_modules/jquery/dist/jquery.min.js"></script>
    <script src="../signalr/hubs"></script>
    <script>
        function newId() {
            return 'xxxxxxxx-xxxx-4xxx-yxxx-xxxxxxxxxxxx'.replace(/[xy]/g, function (c) {
                var r = Math.random() * 16 | 0;
                return (c == 'x' ? r : r & 3 | 8).toString(16);
            });
        }

        $(function () {
            var commentHub = $.connection.commentHub, hubId = newId();
            $('#displayname').val(prompt('Your name:', ''));
            commentHub.client.broadcastMessage = function (name, html, status, hubId, thisId) {
                $('#divBody').append($('<div />').append($('<b />').text(name), html));
            };
            $.connection.hub.start().done(function () {
                $('#send').click(function () {
                    var id = newId(), text = $('#message').val().replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;');
                    commentHub.server.send($('#displayname').val(), '<comment id="' + id + '"><message>' + text + '</message></comment>',
                        1, hubId, id, '', $('#userID').val());
                    $('#message').val('');
                });
            });
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="displayname" runat="server" />
        <asp:HiddenField ID="userID" runat="server" />
        <asp:Label ID="LabelMessage" runat="server" />
        <div id="divBody" runat="server"></div>
        <table id="AddComment" runat="server">
            <tr>
                <td><textarea id="message" rows="3" cols="60"></textarea></td>
                <td><input type="button" id="send" value="Send" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
