// Stand-in for the mail service (emailsender), an outside host: records each mail it is asked to send.
using Lib_Common.Shared.Dto;

namespace ConsoleServer;

public partial class Db
{
    public readonly List<EmailDTO> SentMails = new();
}
