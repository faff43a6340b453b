/*
 * Models houses and their debts read from a remote web API and compares them with the local casas
 * table. The account slug, condominium slug and API key come from the first row of the condovive
 * table. getListaCasas calls the API with them and walks the returned JSON token by token to build
 * CasaCondovive objects with their debts lists. The three comparison methods each call
 * getListaCasas afresh and then query casas by the contratocondovive column, with contract text
 * escaped by sqlTexto. BasedbTardado wraps one Npgsql connection, opening and closing it around
 * every statement and logging failures instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Data;
using Npgsql;
using Newtonsoft.Json;
using Puerta.clase;

namespace Puerta.clase
{

    /// <summary>
    /// One charge of a house, filled field by field while the parser is inside a debt object of the
    /// reply.
    /// </summary>
    class debts
    {
        public DateTime date { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Parsed with Convert.ToInt32, so a reply value with a fraction part makes the conversion
        /// throw.
        /// </summary>
        public int total { get; set; }

        public string currency { get; set; }


    }
    /// <summary>
    /// One house from the reply; contrato is the property name under which the house object
    /// appears, not a field inside that object.
    /// </summary>
    class CasaCondovive
    {
        public string contrato { get; set; }
        public string name { get; set; }
        public int debtsQuantity { get; set; }
        public int debtsTotal { get; set; }
        /// <summary>
        /// Starts empty and is replaced again when a JSON array opens inside the house object.
        /// </summary>
        public List<debts> Listadebts = new List<debts>();
    }
    class APIJSONcondovive
    {
        /// <summary>The service's base address: the setting "condovive", else the service's own.</summary>
        static readonly string urlCondovive = System.Configuration.ConfigurationManager.AppSettings["condovive"] ?? "https://condovive.com/";
        
            /// <summary>
            /// Checks credentials with a GET that carries the key in the x-api-key header, reading
            /// only the first line of the reply. It returns false for either of the two literal
            /// replies compared below and for any exception, including an error status, which
            /// GetResponse raises as a WebException. Any other first line counts as success.
            /// </summary>
            public bool pruebaCondovive(string cuenta, string condominio, string apikey)
            {


                string responseFromServer = "";
                string apiurl = urlCondovive + cuenta + "/" + condominio + "/api";

                // Create a request for the API URL.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiurl);
                // Set the Method property of the request to GET.
                request.Method = "GET";
                // Add the API key header.
                request.Headers.Add("x-api-key", apikey);


                // Get the original response.
                Console.WriteLine("Sending GET Request");
                try {
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                    // Get the stream containing all content returned by the requested server.
                    Stream dataStream = response.GetResponseStream();

                    // Open the stream using a StreamReader for easy access.
                    StreamReader reader = new StreamReader(dataStream);
                    // Read the first line of the content.
                    responseFromServer = reader.ReadLine();
                    // An answer left open holds one of the two connections allowed per host.
                    response.Close();



                    if (responseFromServer == "hello" || responseFromServer == "{\"error\":\"Wrong API Key\"}")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                    
                }
                catch
                {
                    return false;
                }
            

        }

        /// <summary>
        /// Only the first row of the condovive table is used; with no rows the list comes back
        /// empty and no request is sent. There is no try block here, so network and parse errors
        /// reach the caller.
        /// </summary>
        public List<CasaCondovive> getListaCasas()
        {
            List<CasaCondovive> ListapoloCasas = new List<CasaCondovive>();
            Basedb dbo = new Basedb();
            DataTable dt2 = dbo.dtq("SELECT * FROM condovive");
            string cuenta;
            string codominio;
            string apikey;
            if(dt2.Rows.Count > 0)
            {
                cuenta = dt2.Rows[0]["slugcuenta"].ToString();
                codominio = dt2.Rows[0]["slugcondominio"].ToString();
                apikey = dt2.Rows[0]["apikey"].ToString();

             }else
            {
                return ListapoloCasas;
            }
            

            string responseFromServer = "";
            string apiurl = urlCondovive + cuenta + "/" + codominio + "/api";

            // Create a request for the API URL.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(apiurl);
            // Set the Method property of the request to GET.
            request.Method = "GET";
            // Add the API key header.
            request.Headers.Add("x-api-key", apikey);


            // Get the original response.
            Console.WriteLine("Sending GET Request");
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();            

            // Get the stream containing all content returned by the requested server.
            Stream dataStream = response.GetResponseStream();

            // Open the stream using a StreamReader for easy access.
            StreamReader reader = new StreamReader(dataStream);
            // Read the first line of the content.
            Console.WriteLine("Response from Server");
            // ReadLine keeps only the first line, so the JSON must arrive on a single line for the
            // parser to see all of it.
            responseFromServer = reader.ReadLine();
            response.Close();


            CasaCondovive casa = new CasaCondovive();
            debts debt = new debts();
            var jsonReader = new JsonTextReader(new StringReader(responseFromServer));

            // num_casa tracks object nesting depth: StartObject raises it and EndObject lowers it
            // before the checks below run, so every check sees the depth after the current token.
            // Houses are expected as objects at depth 4 keyed by their contract at depth 3, and
            // debts as objects at depth 5 inside an array of the house.
            int num_casa = 0;
            while (jsonReader.Read())
            {
                if (jsonReader.TokenType == JsonToken.StartObject)
                {
                    num_casa++;
                }

                if (jsonReader.TokenType == JsonToken.EndObject)
                {
                    num_casa--;
                }
                // A house object closing drops the depth from 4 to 3, so the finished casa is
                // stored and a new one started. For {"x":{"y":{"A1":{"name":"N"}}}}, the key A1 is
                // read at depth 3, name at depth 4, and the brace after "N" stores a house with
                // contrato A1.
                if (num_casa == 3 && jsonReader.TokenType == JsonToken.EndObject)
                {
                    ListapoloCasas.Add(casa);
                    casa = new CasaCondovive(); 
                }
                // Any property name at depth 3 becomes the contract of the house whose object
                // follows it.
                if (num_casa == 3 && jsonReader.TokenType == JsonToken.PropertyName)
                {
                    
                    casa.contrato = (jsonReader.Value).ToString();

                }
                if (num_casa == 4 && jsonReader.TokenType == JsonToken.PropertyName && jsonReader.Value.ToString() == "name")
                {
                    // Read advances to the value token, whose text becomes the field.
                    jsonReader.Read();
                    casa.name = (jsonReader.Value).ToString();

                }
                if (num_casa == 4 && jsonReader.TokenType == JsonToken.PropertyName && jsonReader.Value.ToString() == "debtsQuantity")
                {
                    jsonReader.Read();
                    casa.debtsQuantity = Convert.ToInt32(jsonReader.Value.ToString());
                }
                if (num_casa == 4 && jsonReader.TokenType == JsonToken.PropertyName && jsonReader.Value.ToString() == "debtsTotal")
                {
                    jsonReader.Read();
                    casa.debtsTotal = Convert.ToInt32(jsonReader.Value.ToString());
                }
                if (num_casa == 4 && jsonReader.TokenType == JsonToken.StartArray)
                {
                    casa.Listadebts = new List<debts>();
                }
                // A debt object closing drops the depth from 5 to 4, so the filled debt is added
                // to the current house and a new one started.
                if (num_casa == 4 && jsonReader.TokenType == JsonToken.EndObject)
                {
                    casa.Listadebts.Add(debt);
                    debt = new debts();
                }

                if (num_casa == 5 && jsonReader.TokenType == JsonToken.PropertyName && jsonReader.Value.ToString() == "date")
                {
                    jsonReader.Read();
                    // Convert.ToDateTime reads the token text using the current culture.
                    debt.date = Convert.ToDateTime(jsonReader.Value.ToString() );
                }
                if (num_casa == 5 && jsonReader.TokenType == JsonToken.PropertyName && jsonReader.Value.ToString() == "name")
                {
                    jsonReader.Read();
                    debt.name = (jsonReader.Value).ToString();
                }
                if (num_casa == 5 && jsonReader.TokenType == JsonToken.PropertyName && jsonReader.Value.ToString() == "total")
                {
                    jsonReader.Read();                 
                    debt.total = Convert.ToInt32(jsonReader.Value.ToString());
                }
                if (num_casa == 5 && jsonReader.TokenType == JsonToken.PropertyName && jsonReader.Value.ToString() == "currency")
                {
                    jsonReader.Read();
                    debt.currency = (jsonReader.Value).ToString();
                }


            }


            return ListapoloCasas;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a SQL string literal, for example O'Hara
        /// becomes O''Hara; null becomes an empty string.
        /// </summary>
        private static string sqlTexto(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns local houses whose contratocondovive matches none of the API contracts, ordered
        /// by direccion. For contracts A and B the text becomes SELECT * FROM casas WHERE
        /// contratocondovive != 'A' and contratocondovive != 'B' order by direccion.
        /// </summary>
        public DataTable getCasasPuertaKnoCondovive()
        {
            List<CasaCondovive> ListaCasasCondovive = getListaCasas();
            Basedb dbo = new Basedb();
            string sSQL = "SELECT * FROM casas WHERE ";
            // With no houses from the service, no house has a contract of it.
            if (ListaCasasCondovive.Count == 0) sSQL = "SELECT * FROM casas ";
            for (int i = 0; i < ListaCasasCondovive.Count; i++)
            {
                if (i > 0)
                {
                    sSQL += "and";
                }
                sSQL += " contratocondovive != '" + sqlTexto(ListaCasasCondovive[i].contrato) + "' ";
            }
            sSQL += " order by direccion";
            DataTable dt2 = dbo.dtq(sSQL);
            return dt2;
        }

        /// <summary>
        /// Returns API houses that have no local row carrying their contract, issuing one query per
        /// house.
        /// </summary>
        public List<CasaCondovive> getCasasCondovivenoPuertaK()
        {
            List<CasaCondovive> CondoviveNoPuertaK = new List<CasaCondovive>();
            List<CasaCondovive> ListaCasasCondovive = getListaCasas();
            Basedb dbo = new Basedb();
            foreach (var item in ListaCasasCondovive)
            {
               string sql = "SELECT * FROM casas WHERE contratocondovive = '" + sqlTexto(item.contrato) + "'";
                DataTable dt2 = dbo.dtq(sql);
                if(dt2.Rows.Count > 0)
                {
                    continue;
                }else
                {
                    CondoviveNoPuertaK.Add(item);
                }
               


            }
            return CondoviveNoPuertaK;
        }
        /// <summary>
        /// Builds a three-column table pairing, for each API house found locally, the direccion of
        /// the first matching row with the API name and contract. Houses without a local match are
        /// left out.
        /// </summary>
        public DataTable getCasasCondovivesiPuertaK()
        {
            DataTable dt3 = new DataTable();
            dt3.Columns.Add("Belnevik", typeof(string));
            dt3.Columns.Add("Condovive", typeof(string));
            dt3.Columns.Add("contratocondovive", typeof(string));

            List<CasaCondovive> ListaCasasCondovive = getListaCasas();
            Basedb dbo = new Basedb();
            foreach (var item in ListaCasasCondovive)
            {
                string sql = "SELECT direccion, contratocondovive FROM casas WHERE contratocondovive = '" + sqlTexto(item.contrato) + "'";
                DataTable dt2 = dbo.dtq(sql);
                if (dt2.Rows.Count > 0)
                {
                  // Column 0 is direccion, the first column selected above.
                  dt3.Rows.Add(dt2.Rows[0][0].ToString(), item.name, item.contrato);

                }



            }
            return dt3;
        }
    }


    /// <summary>
    /// All methods share the conn field, so one instance runs one statement at a time; each call
    /// opens the connection, runs and closes it.
    /// </summary>
    public class BasedbTardado
    {
        public NpgsqlConnection conn = new NpgsqlConnection(dbCon.dbPelmerel2);

        /// <summary>
        /// Open failures are logged under Open and swallowed, so callers carry on with the
        /// connection still closed.
        /// </summary>
        public void OpenConn()
        {
            try
            {
                conn.Open();
            }
            catch (Exception ex)
            {
                String line = ex.ToString();
                Seguro.Log("Open", line.Trim());
            }
        }

        public void CloseConn()
        {
            try
            {
                conn.Close();
            }
            catch (Exception ex)
            {
                String line = ex.ToString();
                Seguro.Log("Close", line.Trim());
            }

        }


        /// <summary>
        /// Errors are logged under modulo and an empty or partly filled table is returned, so an
        /// empty result can mean either no rows or a failure.
        /// </summary>
        public DataTable dtq(String lsql, String modulo)
        {
            DataTable dt = new DataTable();
            try
            {
                OpenConn();
                NpgsqlCommand cmd = new NpgsqlCommand(lsql, conn);
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd);
                da.Fill(dt);
                CloseConn();
            }
            catch (Exception ex)
            {
                CloseConn();

                String line = ex.ToString();
                Seguro.Log(modulo, line.Trim());
            }

            return dt;

        }

        /// <summary>
        /// The command builder derives insert, update and delete commands from the SELECT in lsql,
        /// and Update applies the changed rows of dt through them; the same dt is returned.
        /// </summary>
        public DataTable upd(String lsql, String modulo, DataTable dt)
        {
            try
            {
                OpenConn();
                NpgsqlCommand cmd = new NpgsqlCommand(lsql, conn);
                NpgsqlDataAdapter dataAdapter = new NpgsqlDataAdapter(cmd);
                NpgsqlCommandBuilder cb = new NpgsqlCommandBuilder(dataAdapter);

                dataAdapter.Update(dt);
                CloseConn();
            }
            catch (Exception ex)
            {
                CloseConn();
                String line = ex.ToString();
                Seguro.Log(modulo, line.Trim());
            }

            return dt;

        }
        /// <summary>
        /// Runs lSql with ExecuteScalar and commits; failures are logged under modulo and the
        /// connection is closed, with nothing returned to the caller.
        /// </summary>
        public void ejecuta(string lSql, String modulo)
        {
            try
            {
                OpenConn();
                NpgsqlTransaction transaction;
                transaction = conn.BeginTransaction();
                NpgsqlCommand cmd = new NpgsqlCommand(lSql, conn);
                cmd.CommandType = System.Data.CommandType.Text;
                long i = Convert.ToInt32(cmd.ExecuteScalar());
                transaction.Commit();
                CloseConn();
            }
            catch (Exception ex)
            {
                String line = ex.ToString();
                Seguro.Log(modulo, line.Trim());
                CloseConn();
            }
        }
    }
}
