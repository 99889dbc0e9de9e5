// Stand-in for the mail service (emailsender), an outside host: records the mail instead of sending it.
using Lib_Common.Error;
using Lib_Common.Shared.Dto;

namespace ConsoleServer;

public class EmailSenderApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        IResult Send(HttpContext ctx, EmailDTO mail)
        {
            ctx.UserId();
            if (mail.ToEmail.Length == 0 || mail.ToEmail.Any(t => string.IsNullOrWhiteSpace(t) || !t.Contains('@')))
                return Results.BadRequest(new ErrorModelDTO { Message = "Invalid recipient address." });
            lock (db.Lock) db.SentMails.Add(mail);
            return Results.Json($"Sent to {string.Join(", ", mail.ToEmail)}");
        }
        app.MapPost("/console/v1.0/emailsender/singleAttach", Send);
        app.MapPost("/console/v1.0/emailsender/MultiSendNoAttach", Send);
    }
}
