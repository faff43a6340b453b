/*
 * Sends one mail with up to two file attachments through the SMTP host from the smtp setting, on
 * port 587 with SSL. It uses the session account in secion.emu and secion.empw. Any failure is
 * logged through Seguro.Log and not rethrown.
 */
using System;
using System.Net.Mail;

namespace Puerta.clase
{
    class clsEmail
    {
        public void envia(string dir,string motivo,string que,string atach1,string atach2)
        {
            // Nothing is sent without an account and a password, or when the trimmed address is
            // shorter than 5 characters.
            if(secion.emu =="") { return; }
            if (secion.empw == "") { return; }
            if (dir.Trim().Length < 5) { return; }
            // Configuramos el MailMessage
            try
            {
                MailMessage mail = new MailMessage();
                SmtpClient smtpServer = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["smtp"] ?? "smtp.gmail.com");
                mail.From = new MailAddress(secion.emu + "@gmail.com");
                mail.To.Add(dir);
                mail.Subject = motivo;
                mail.Body = que;
                // An attachment path is used only when its trimmed length exceeds 3, so an empty
                // string skips it.
                if (atach1.Trim().Length > 3)
                {
                    System.Net.Mail.Attachment att = new Attachment(atach1);
                    mail.Attachments.Add(att);
                }
                if (atach2.Trim().Length > 3)
                {
                    System.Net.Mail.Attachment att = new Attachment(atach2);
                    mail.Attachments.Add(att);
                }
                smtpServer.Port = 587;
                smtpServer.Credentials = new System.Net.NetworkCredential(secion.emu, secion.empw);
                smtpServer.EnableSsl = true;
                smtpServer.Send(mail);
                smtpServer.Dispose();
                mail.Dispose();
            } catch (Exception e)
            {
                Seguro.Log("eMail",e.ToString().Trim());

            }

        }

    }
}
