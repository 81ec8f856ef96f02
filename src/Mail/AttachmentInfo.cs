/*
 * Plain data record for one mail attachment: file path, stream, display name and content id.
 */
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Net.Security;

namespace Jalbeno.Framework.Mail
{
    public struct AttachmentInfo
    {
        public string FullFileName;
        public Stream Stream;
        public string DisplayName;
        public string ContentId;
    }
}
