/*
 * Saves and loads photos as bytea in the database reached through Basedbf. grabaFoto writes the
 * bitmap to a temporary JPEG, then calls spalta for a new photo or spupdate for an existing id.
 * fotoXid reads one photo back from fotohaz and rebuilds a Bitmap, and the two converter helpers
 * turn an image into bytes with ImageConverter.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using Npgsql;
using System.IO;
using System.Drawing.Imaging;

namespace Puerta.clase
{
    class fotos: Basedbf
    {
        /// <summary>The temporary JPEG of a new photo, in the system's temporary folder.</summary>
        static readonly string temporal = Path.Combine(Path.GetTempPath(), "Camera1.jpg");

        /// <summary>
        /// Returns null when no row exists or on error. The Bitmap keeps its stream open, as GDI+
        /// needs it for later use of the image.
        /// </summary>
        public Bitmap fotoXid(long id)
        {
            byte[] bb = new byte[0];
            string lsql;
            Bitmap foto1=null;
            lsql = "select foto from fotohaz where idfoto = " + id.ToString() + ";";
            
            try
            {
                OpenConn();
               
                NpgsqlCommand cmd = new NpgsqlCommand(lsql, conn);
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
                // ExecuteScalar gives null when no row matches, which leaves foto1 null. A NULL
                // foto column comes back as DBNull, whose cast throws and is logged.
                bb = (byte[])cmd.ExecuteScalar();
                if (bb != null)
                {
                    foto1 = new Bitmap(new MemoryStream(bb));

                }
            }
            catch (System.Exception ex)
            {
                string salida = ex.ToString();
                Seguro.Log("clsFotos", salida.Trim());
            }
            // Placed outside the try so the connection is closed on success and failure alike.
            CloseConn();
            return foto1;
        }
      
        /// <summary>
        /// ImageConverter chooses the byte format, so the result is not necessarily JPEG.
        /// </summary>
        public byte[] ImageToByte(System.Drawing.Image img)
        {
            ImageConverter converter = new ImageConverter();
            return (byte[])converter.ConvertTo(img, typeof(byte[]));
        }
        public byte[] BitmapToByte(Bitmap img)
        {
            ImageConverter converter = new ImageConverter();
            return (byte[])converter.ConvertTo(img, typeof(byte[]));
        }
        public long grabaFoto(long idfoto, Bitmap fbitmap)
        {
            // Concurrent calls share one file. Exceptions in this method are not caught.
            fbitmap.Save(temporal, System.Drawing.Imaging.ImageFormat.Jpeg);
            long result;
            byte[] bArray = File.ReadAllBytes(temporal);
            // An id below 1 means a new photo: spalta receives the JPEG file bytes, and its scalar
            // result is converted through Int32 and returned.
            if (idfoto < 1)
            {
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("spalta", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("fotoe", NpgsqlTypes.NpgsqlDbType.Bytea).Value = bArray;

                long lresult = Convert.ToInt32(cmd.ExecuteScalar());
                tran.Commit();
                CloseConn();
                result = lresult;
            }
            else
            {
                OpenConn();
                NpgsqlTransaction tran = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand("spupdate", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The update sends ImageConverter bytes of fbitmap, not the JPEG file read above,
                // so the two paths may store different encodings.
                cmd.Parameters.Add("fotoe", NpgsqlTypes.NpgsqlDbType.Bytea).Value = BitmapToByte(fbitmap);
                cmd.Parameters.Add("idfotoe", NpgsqlTypes.NpgsqlDbType.Integer).Value = idfoto;
                long lresult = Convert.ToInt32(cmd.ExecuteScalar());
                tran.Commit();
                CloseConn();
                result = lresult;
            }
            return result;

        }
    }
}
