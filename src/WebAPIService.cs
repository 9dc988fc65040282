/*
 * The request-form service of the Orion web API. SEND_FORM reads the stored request of the
 * organisation named in loginString into the SELECT_SEND_REQUEST_FORM table of ds, with the
 * lookup tables that come with it. True means the form can't go on: the service gave no answer.
 */
using System.Data;
using Newtonsoft.Json.Linq;
using PluginInterface;

namespace AlroVik
{
    public static class WebAPIService
    {
        public static bool SEND_FORM(string loginString, DataSet ds)
        {
            JObject answer = JObject.Parse(FormPlugin.GetResultFromWebapi("general/send_form", loginString, "SEND_FORM", false));
            if (answer["SELECT_SEND_REQUEST_FORM"] == null)
                return true;
            foreach (JProperty table in answer.Properties())
            {
                DataTable rows = table.Value.ToObject<DataTable>();
                rows.TableName = table.Name;
                if (ds.Tables.Contains(table.Name)) ds.Tables[table.Name].Merge(rows);
                else ds.Tables.Add(rows);
            }
            return false;
        }
    }
}
