using Lib_Common.Shared.Dto;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Interface used on the <see cref="EmailSenderPopup"/>.
    /// </summary>
    public interface IEmailSenderRepo
    {
        /// <summary>
        /// Sends one email that carries an attachment and returns the result as a string.
        /// </summary>
        Task<string> SendSingleEmailWithAttachmentAsync(EmailDTO mail);
        /// <summary>
        /// Sends an email to several recipients without an attachment and returns the result as a
        /// string.
        /// </summary>
        Task<string> SendMultiEmailWithNoAttachmentAsync(EmailDTO mail);
    }
}
