// Stand-in for the update server: serves the files in wwwroot/downloads/ at /downloads/<name>
// over plain HTTP, whatever the host name and file type; a missing name gives 404.
// The address comes from --urls.
var app = WebApplication.Create(args);
app.UseStaticFiles(new StaticFileOptions { ServeUnknownFileTypes = true });
app.Run();
