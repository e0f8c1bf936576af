/*
 * Holds database connection settings in which the user name and password are kept only in
 * encrypted form. The plain properties encrypt on set and decrypt on get with a fixed key. They
 * are excluded from XML serialization, so only the encrypted strings are written.
 */
using BrameVel.Spider.Utils;

namespace BrameVel.Spider.DB
{
    public class DbAccessDescriptor
    {
        public string Server { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string UserName
        {
            // Null or empty stored text reads back as null, and setting null or empty clears it,
            // so the encryption calls never receive empty strings.
            get { return string.IsNullOrEmpty(UserNameEnc) ? null : EncryptionManager.DecryptStringAES(UserNameEnc, dbaPin); }
            set { if (string.IsNullOrEmpty(value)) UserNameEnc = null; else UserNameEnc = EncryptionManager.EncryptStringAES(value, dbaPin); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Password
        {
            get { return string.IsNullOrEmpty(PasswordEnc) ? null : EncryptionManager.DecryptStringAES(PasswordEnc, dbaPin); }
            set { if (string.IsNullOrEmpty(value)) PasswordEnc = null; else PasswordEnc = EncryptionManager.EncryptStringAES(value, dbaPin); }
        }

        public string UserNameEnc { get; set; }
        public string PasswordEnc { get; set; }
        const string dbaPin = "DBA_PIN_PLACEHOLDER";
    }

    public class DbAccessConfig
    {
        public DbAccessType DbType { get; set; }
        public DbAccessServerConfig ServerConfig { get; set; }
    }

    public class DbAccessServerConfig
    {
        public DbAccessServer ServerType { get; set; }
        public DbAccessDescriptor AccessDescriptor { get; set; }
    }
}
