<%@ Application Inherits="SignalRCommenting.Global" %>
