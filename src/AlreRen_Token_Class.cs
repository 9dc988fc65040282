/*
 * Holds an access token with refresh data and a start time; IsActive judges validity from
 * date_started and expires_in.
 */
using AlroVik;
using System;

namespace AlroVik
{
    public class AlreRen_Token_Class
    {
        public string token_type = string.Empty;
        public string refresh_expires_in = string.Empty;
        public string refresh_token = string.Empty;
        public string access_token = string.Empty;
        public string expires_in = string.Empty;
        public string scope = string.Empty;
        public string session_state = string.Empty;
        public string terminal_id = string.Empty;
        public DateTime date_started { get; set; }
        public bool IsActive()
        {
            // Compares against local DateTime.Now; an unset date_started (DateTime.MinValue) gives
            // a huge span. With expires_in 300, 289 seconds elapsed returns true, 290 returns false.
            var _span = DateTime.Now - this.date_started;
            if (_span.TotalSeconds >= Convert.ToInt64(this.expires_in) - 10) return false;
            else return true;
        }

     
    }
}
