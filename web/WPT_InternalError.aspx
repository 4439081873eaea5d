<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>WPT Network Monitor - Error</title></head>
<body>
    <h3>An internal error occurred.</h3>
    <p><a href="default.aspx">Return to the login page</a></p>
</body>
</html>
