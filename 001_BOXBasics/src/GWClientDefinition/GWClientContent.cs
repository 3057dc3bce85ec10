/*
 * Keeps one GWClient_fulldata instance in a private field and moves it in and out of JSON with
 * Json.NET. Data enters through LoadJSON or either SetNewData overload, is read or edited through
 * getFullData, and leaves through getJSON. SetNewSnglClient needs one of those loaders to have run
 * first. The JSON methods return 200 on success and 500 on failure instead of throwing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using static BOXBasics.GWClientDefinition.GWClient_datadetail.GWClient_enums;

namespace BOXBasics.GWClientDefinition
{
    public class GWClientContent
    {
        private GWClient_datadetail.GWClient_fulldata gwclientDetail;

        public int getJSON(ref string JSONDoc, string Version)
        {
            try
            {
                // If no data was set, the null field serializes to the text null and this still
                // returns 200.
                JSONDoc = JsonConvert.SerializeObject(gwclientDetail);

                return 200;
            }
            catch
            {
                return 500;
            }

        }

        public int LoadJSON(string JSONDoc, string Version)
        {
            if (string.IsNullOrWhiteSpace(JSONDoc))
            {
                return 500;
            }
            else
            {

                try
                {
                    // The field is replaced only after parsing succeeds, so a failed parse keeps
                    // the previous data; the JSON literal null sets the field to null and returns
                    // 200.
                    gwclientDetail = JsonConvert.DeserializeObject<GWClient_datadetail.GWClient_fulldata>(JSONDoc);

                    return 200;
                }
                catch
                {
                    return 500;
                }
            }
        }


        public bool SetNewData()
        {
            gwclientDetail = new GWClient_datadetail.GWClient_fulldata();
            return true;
        }

        /// <summary>
        /// Stores the caller's instance itself, so later changes made on either side are shared.
        /// </summary>
        public bool SetNewData(GWClient_datadetail.GWClient_fulldata gwClientImport)
        {
            gwclientDetail = gwClientImport;
            return true;
        }


        public bool SetNewSnglClient()
        {
            if (gwclientDetail == null)
            {
                return false;
            }
            else
            {
                // Replaces any existing client list, discarding its entries, with one default
                // client whose Id is Guid.Empty.
                gwclientDetail.gwClientList = new List<GWClient_datadetail.GWClient_snglData>();
                gwclientDetail.gwClientList.Add(new GWClient_datadetail.GWClient_snglData());
                return true;
            }
        }
        
        public GWClient_datadetail.GWClient_fulldata getFullData()
        {
            return gwclientDetail;
        }

    }


}
