/*
 * Builds one JSON report object for an order, and optionally for a single sample, from a SQL
 * Server database. It reads table-valued functions through Entity Framework Core keyless row sets.
 * getJSONContent drives the flow. It reads the head through getJSONMainDetail, then the samples
 * and results, and for befTyp "E" the order-level accounting, then adds a protocol entry and
 * optional routings. getJSONMainDetail must run first, because it writes the resolved befTyp and
 * several flags back through ref parameters that the later steps and the routing query read. When
 * the head is Microbiology and asks for cumulation, the report is merged with the other parked
 * reports of the same order and then stored in the park table by a plain ADO.NET insert or update.
 */
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodeler.Conversions.SharedFunctions;
using BOXRemodeler.Conversions.VAULTToJSON;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace BOXRemodeler.Conversions {
    /// <summary>
    /// Entity Framework context whose connection comes from the fields set in the constructor;
    /// OnConfiguring reads sqlserverdata and sqldbname, so they have to be assigned before the
    /// context is first used.
    /// </summary>
    public class VAULTToJSON_main : DbContext {
        /// <summary>
        /// Server name shared by OnConfiguring and by the InsertSql and UpdateSQL calls in
        /// getJSONContent, so EF reads and ADO.NET writes go to the same server.
        /// </summary>
        private string sqlserverdata;
        /// <summary>
        /// Database name; the constructor always sets it to "Auftrag", whatever server is given.
        /// </summary>
        private string sqldbname;
        /// <summary>
        /// Copied into main_OriginID of the head for every head row read.
        /// </summary>
        private string clientIDStr;
        /// <summary>
        /// Handed to SetNewData at the start of each getJSONContent call; null is allowed by the
        /// type.
        /// </summary>
        private int? ValidTill;

        /// <summary>
        /// Stores the connection data and the report validity; nothing is queried here.
        /// </summary>
        public VAULTToJSON_main(string sqlServer, string clientID, int? reportValidTill) {
            sqlserverdata = sqlServer;
            sqldbname = "Auftrag";
            clientIDStr = clientID;
            ValidTill = reportValidTill;
            // Runs after all four fields are assigned, so the context that this first call sets up
            // already sees the server and database names.
            SaveChanges();
        }

        /// <summary>
        /// get JsonContent
        /// </summary>
        /// <param name="auftragsID">AuftragsID</param>
        /// <param name="prbID">PrbID</param>
        /// <param name="befTyp">Befundtyp. Falls leer, wird der Typ aus der DB genommen E|T|0|N</param>
        /// <param name="needsKumu">Gibt zurück, ob die Befunde kumuliert werden müssen</param>
        /// <param name="JRoute">Routings können vorgegeben werden.</param>
        /// <param name="setRouts">Routings aus der DB ermitteln, wenn keine vorgegeben sind</param>
        public JSONContent getJSONContent(string auftragsID, string prbID, string befTyp, ref bool needsKumu, List<JSON_routing> JRoute = null, bool setRouts = false) {
            // Only a null order ID stops here; an empty string goes on to the head query, and when
            // that finds no rows the method returns null at the head check.
            if(auftragsID == null)
                return null;

            #region new dataObjects linked to class
            List<JSON_protocol> protList = new List<JSON_protocol>();
            // The input time is taken before any query, so prot_inSys and prot_outSys bracket the
            // whole conversion; the format gives day.month.year with 24-hour time plus the AM/PM
            // designator.
            JSON_protocol prot = new JSON_protocol { prot_inSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt") };

            JSONContent jsonContent = new JSONContent();
            // Starts the content with the validity value from the constructor; the head, sample,
            // result and accounting setters follow.
            jsonContent.SetNewData(this.ValidTill);
            // These locals are filled through ref by getJSONMainDetail; kdKrzl, statKrzl, isEndBef
            // and isPAS feed the routing query, and isMibi receives the head's isLG flag, which
            // then picks the accounting function.
            string kdKrzl = "";
            string statKrzl = "";
            bool isPAS = false;
            bool isEndBef = false;
            bool isMibi = false;

            #endregion

            // Besides the head object this call resolves befTyp: an empty befTyp is replaced by
            // the head row's BefTyp, so every later call here sees the resolved type. needsKumu is
            // overwritten from the head row and, being a ref parameter of this method too, goes
            // back to the caller.
            JSON_maindetail mainHead = getJSONMainDetail(auftragsID, prbID, ref befTyp, ref kdKrzl, ref statKrzl, ref isPAS, ref isEndBef, ref isMibi, ref needsKumu);
            if(mainHead == null) 
                return null;

            jsonContent.SetHeadData(mainHead, true);
            // The sample list holds every sample of the order when prbID is empty, otherwise only
            // the matching sample.
            jsonContent.SetPrbData(getJSONSampleDetail(auftragsID, prbID, befTyp));
            List<JSON_snglcontent> contents = getJSONContentDetail(auftragsID, prbID, befTyp, prbID != "");
            // Results that can't be read give no report, as a missing head row does.
            if(contents == null)
                return null;
            // A null result list was already turned into a null report above, so only a list,
            // possibly empty, reaches SetContData.
            jsonContent.SetContData(contents);
            // Order-level accounting is added only for a final report "E"; for "T", "N" or an
            // unknown type no SetAccData call happens at this point.
            if(befTyp == "E") {
                // isMibi holds the head's isLG value here, and getJSONaccDetail uses it to choose
                // between its two database functions.
                jsonContent.SetAccData(getJSONaccDetail(auftragsID, isMibi));
            }

            //Protokolle setzen:
            prot.prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt");
            // The protocol records this conversion as an INPUT step, timed at the moment the
            // report data is complete.
            prot.prot_type = protocolTypes.INPUT;
            prot.prot_time = DateTime.Now;
            // prot_info is set only when the assembly reports a version; otherwise it keeps its
            // default.
            var ver = Assembly.GetExecutingAssembly().GetName().Version;
            if(ver != null)
                prot.prot_info = "VAULT To JSON " + ver.ToString();
            // The protocol list always holds exactly this one entry when it is handed to
            // SetProtData.
            protList.Add(prot);

            jsonContent.SetProtData(protList);

            //Routings:
            if(JRoute != null) {
                // Routings given by the caller win, and setRouts is then ignored; with no given
                // routings and setRouts false, no route data is set at all.
                jsonContent.SetRouteData(JRoute);
            }
            else if(setRouts) {
                List<JSON_routing> routings = new List<JSON_routing>();
                // The routing function gets the customer and station codes and flags from the
                // head. Its microbiology flag is computed from main_LabType, not taken from the
                // isMibi local, so a head that getJSONMainDetail switched to Cytology passes false
                // here.
                var routingTbl = routDat.FromSqlRaw("SELECT * FROM db_box.getRoutingData(@KdKrzl, @StatKrzl, @isEndBef, @isPAS, @isMibi)",
                    new SqlParameter("@KdKrzl", kdKrzl),
                    new SqlParameter("@StatKrzl", statKrzl),
                    new SqlParameter("@isEndBef", isEndBef),
                    new SqlParameter("@isPAS", isPAS),
                    new SqlParameter("@isMibi", mainHead.main_LabType == jobLabType.Microbiology)
                );

                // Each routing row becomes at most one JSON_routing, in the order the function
                // returns them.
                foreach(VAULT_routData rDat in routingTbl) {
                    JSON_routing jRoute = new JSON_routing();
                    bool hasRouting = false;

                    // Only the six BefArt values listed below give a routing; any other value
                    // leaves hasRouting false and the row is skipped.
                    switch(rDat.BefArt) {
                        case "DIGITAL":
                            // Only the subtype "H&S" makes a DIGITAL routing, marked as executed
                            // now; any other DIGITAL subtype becomes rt_Unknown and keeps its
                            // subtype text.
                            if(rDat.BefSubArt == "H&S") {
                                jRoute.route_type = routingTypes.DIGITAL;
                                jRoute.route_executed = DateTime.Now;
                            }
                            else {
                                jRoute.route_type = routingTypes.rt_Unknown;
                                jRoute.route_subtype = rDat.BefSubArt;
                            }
                            hasRouting = true;
                            break;
                        case "FAX":
                            // Fax routings carry the fax number from the routing row as the
                            // receiver detail.
                            jRoute.route_type = routingTypes.FAX;
                            jRoute.route_receiverdetail = rDat.FaxNr;
                            hasRouting = true;
                            break;
                        case "PRINT":
                            jRoute.route_type = routingTypes.PRINT;
                            hasRouting = true;
                            break;
                        case "STATPRINTBOX":
                            // STATPRINTBOX rows map to STATPRINT with the printer from the row as
                            // the receiver detail.
                            jRoute.route_type = routingTypes.STATPRINT;
                            jRoute.route_receiverdetail = rDat.Printer;
                            hasRouting = true;
                            break;
                        case "TEL":
                            jRoute.route_type = routingTypes.TEL;
                            hasRouting = true;
                            break;
                        case "GWDIGITAL":
                            // GWDIGITAL keeps its subtype both in route_subtype and, further down,
                            // in route_subtypedetail.
                            jRoute.route_type = routingTypes.GWDIGITAL;
                            jRoute.route_subtype = rDat.BefSubArt;
                            hasRouting = true;
                            break;
                    }

                    //Wenn kein gültiges Routing gefunden kann, dann nächsten Datensatz lesen
                    if(!hasRouting)
                        continue;

                    // These fields are set for every accepted row, so FAX, PRINT and TEL routings
                    // also carry the raw subtype, layout and the StationsW flag.
                    jRoute.route_subtypedetail = rDat.BefSubArt;
                    jRoute.route_layout = rDat.Layout;
                    jRoute.route_byStat = rDat.StationsW;

                    routings.Add(jRoute);
                }

                // When at least one routing was found and none is DIGITAL, a DIGITAL entry marked
                // as executed now is put at the front, using the first routing's layout. Example:
                // FAX with layout A and PRINT with layout B become DIGITAL with A, then FAX, then
                // PRINT. An empty list gets no entry and is handed over empty.
                if(routings.Count > 0 && routings.All(x => x.route_type != routingTypes.DIGITAL)) {
                    routings.Insert(0, new JSON_routing{
                        route_type = routingTypes.DIGITAL,
                        route_executed = DateTime.Now,
                        route_layout = routings[0].route_layout,
                        route_byStat = false,
                        route_subtypedetail = ""
                    });
                }
                // The routing list is set only in this branch; routings given by the caller were
                // already set above.
                jsonContent.SetRouteData(routings);
            }

            // Everything below runs only for a Microbiology head with needsKumu true; every other
            // report is returned here, and the park table is neither read nor written.
            if(mainHead.main_LabType != jobLabType.Microbiology || !needsKumu) return jsonContent;

            // Reads all parked reports of the order sorted by PrbIndex; the merge below keeps that
            // order and slots the current sample in by its index.
            var parkedJSONs = jsonPark.FromSqlRaw("SELECT * FROM db_box.BOXJsonPark WHERE AuftragsID = @AuftragsID ORDER BY PrbIndex",
                new SqlParameter("@AuftragsID", auftragsID)
            );

            bool exists = false;
            // strjson is the current report before any merge, so each park row holds the JSON of
            // its own sample only. That is what lets the loop below require exactly one sample per
            // parked report. The index used for sorting and for @PrbIndex comes from the first
            // sample only, and sample_Index must parse as an integer, or int.Parse throws.
            string strjson = JsonConvert.SerializeObject(jsonContent.getFullData(true));
            JSON_samples jsample = jsonContent.getFullData(true).full_samples[0];
            // These parameters are the SET columns of an update or the first columns of an insert;
            // the column names are the parameter names without the leading '@'.
            var vars = new List<SqlParameter> {
                new SqlParameter("@PrbIndex", int.Parse(jsample.sample_Index)),
                new SqlParameter("@BefState", befTyp),
                new SqlParameter("@BefJSON", strjson),
            };

            List<JSON_samples> mergedsample = new List<JSON_samples>();
            List<JSON_snglcontent> mergedcontent = new List<JSON_snglcontent>();
            List<JSON_accounting> mergedacc = new List<JSON_accounting>();
            // added records whether the current sample has already been placed in the merged
            // lists, so it is placed exactly once.
            bool added = false;

            foreach(VAULT_BoxJsonPark pj in parkedJSONs) {
                // A parked row with the current PrbID is an earlier version of this very sample.
                // It is not merged, because the fresh data takes its place, and exists makes the
                // park write an update instead of an insert.
                if(pj.PrbID == prbID) {
                    exists = true;
                    continue;
                }

                // A parked partial report turns the whole merged report into a partial report.
                // Nothing sets it back, so one "T" row is enough, and the accounting is then
                // dropped when the merged data is set.
                switch(pj.BefState) {
                    case "T":
                        //Da der aktuelle Befund nicht in der DB steht, ist er hier noch als Endbefund.
                        mainHead.main_jobStatus = jobStatus.partialReport;
                        mainHead.main_jobStatustext = "Teilbefund";
                        jsonContent.SetHeadData(mainHead, true);
                        break;
                }

                // Each parked JSON is read back as full data. A row whose sample list is null or
                // does not hold exactly one sample is skipped entirely, including its results and
                // accounting.
                JSON_fulldata mergein = JsonConvert.DeserializeObject<JSON_fulldata>(pj.BefJSON);
                if(mergein.full_samples?.Count != 1)
                    continue;

                JSON_samples msample = mergein.full_samples[0];
                // The first parked sample with a higher index than the current one gets the
                // current sample, results and accounting placed before it. Example: parked indexes
                // 1 and 3 with current index 2 give 1, then 2 and 3 when 3 comes up, so the order
                // is 1, 2, 3.
                if(!added && int.Parse(msample.sample_Index) > int.Parse(jsample.sample_Index)) {
                    mergedsample.Add(jsonContent.getFullData(true).full_samples[0]);
                    mergedcontent.AddRange(jsonContent.getFullData(true).full_singlecont);
                    if(jsonContent.getFullData(true).full_accounting != null && jsonContent.getFullData(true).full_accounting.Count > 0)
                        mergedacc.AddRange(jsonContent.getFullData(true).full_accounting);
                    added = true;
                }

                // The parked sample always goes in after any placement of the current one,
                // together with its results and any non-empty accounting.
                mergedsample.Add(msample);
                mergedcontent.AddRange(mergein.full_singlecont);
                if(mergein.full_accounting != null && mergein.full_accounting.Count > 0)
                    mergedacc.AddRange(mergein.full_accounting);
            }

            // When no parked sample had a higher index, or nothing else was parked, the current
            // sample is appended last. Example: parked 1 and 3 with current 4 give 1, 3, 4.
            if(!added) {
                mergedsample.Add(jsonContent.getFullData(true).full_samples[0]);
                mergedcontent.AddRange(jsonContent.getFullData(true).full_singlecont);
                if (jsonContent.getFullData(true).full_accounting != null && jsonContent.getFullData(true).full_accounting.Count > 0)
                    mergedacc.AddRange(jsonContent.getFullData(true).full_accounting);
            }

            // The head is set again so that a status switched to partial by a parked row is
            // carried into the report, with the order ID taken from the argument.
            mainHead.main_AuftragsID = auftragsID;
            jsonContent.SetHeadData(mainHead, true);
            // A partial report carries no accounting at all; otherwise the accounting is the
            // concatenation of every merged sample's accounting lists.
            jsonContent.SetAccData(mainHead.main_jobStatus == jobStatus.partialReport ? null : mergedacc);
            jsonContent.SetPrbData(mergedsample);
            jsonContent.SetContData(mergedcontent);

            // The park row is identified by AuftragsID together with PrbID. An existing row is
            // overwritten with the new state and JSON.
            // A park row that can't be stored gives no report, so no later merge misses this sample.
            if(exists){
                if(!UpdateSQL(sqlserverdata, sqldbname, "db_box.BOXJsonPark", vars, new List<SqlParameter> {
                    new SqlParameter("@AuftragsID", auftragsID),
                    new SqlParameter("@PrbID", prbID),
                }))
                    return null;
            }
            else {
                // For a new park row the key columns are appended after the data columns, so the
                // insert writes all five columns in one statement.
                vars.Add(new SqlParameter("@AuftragsID", auftragsID));
                vars.Add(new SqlParameter("@PrbID", prbID));
                // addlablib is non-null, so InsertSql also runs SELECT SCOPE_IDENTITY() and writes
                // the returned value into it.
                string addlablib = ""; 
                if(!InsertSql(sqlserverdata, sqldbname, "db_box.BOXJsonPark", vars, ref addlablib))
                    return null;
            }

            return jsonContent;
        }

        /// <summary>
        /// add data to table by SQL_Command
        /// </summary>
        /// <param name="source">SQL_Server</param>
        /// <param name="database">SQL_Datenbank</param>
        /// <param name="table">Tabelle. Bsp.: dbo.ObjectTable</param>
        /// <param name="insertVars">Prameterliste</param>
        private bool InsertSql(string source, string database,
            string table, IEnumerable<SqlParameter> insertVars, ref string insertId) {

            // Builds a parameterized INSERT from the parameter list: each parameter name minus its
            // first character becomes the column name, and the name itself is the value
            // placeholder. Example: @PrbIndex, @BefState, @BefJSON, @AuftragsID and @PrbID give
            // INSERT INTO db_box.BOXJsonPark (PrbIndex, BefState, BefJSON, AuftragsID, PrbID)
            // VALUES (@PrbIndex, @BefState, @BefJSON, @AuftragsID, @PrbID). Any exception, from
            // connecting through executing, returns false.
            try {
                // The connection uses Windows integrated authentication against the given server
                // and database, the same form of connection string as OnConfiguring.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder {
                    ConnectionString = $"Data Source={source};Database={database};" +
                                       $"Trusted_Connection=True;Persist Security Info=False;Integrated Security=sspi",
                };

                using(SqlConnection connection = new SqlConnection(builder.ConnectionString)) {
                    using(SqlCommand command = connection.CreateCommand()) {
                        command.CommandText = "INSERT INTO " + table + " (";
                        string valCmd = "";
                        bool firstelem = true;

                        foreach(SqlParameter g in insertVars) {
                            command.CommandText += (firstelem ? "" : ", ") + g.ParameterName.Substring(1, g.ParameterName.Length - 1);
                            valCmd += (firstelem ? "" : ", ") + g.ParameterName;
                            // The given parameter objects are added to this command's collection
                            // itself; a SqlParameter already held by another command's collection
                            // would make Add throw, so each list can be passed to one command
                            // only.
                            command.Parameters.Add(g);

                            firstelem = false;
                        }

                        command.CommandText += ") VALUES (" + valCmd + ")";
                        connection.Open();
                        // A non-null insertId switches to ExecuteScalar with SCOPE_IDENTITY()
                        // appended, and the first value returned is stored in insertId as text; a
                        // null insertId runs a plain ExecuteNonQuery.
                        if(insertId != null) {
                            command.CommandText += ";SELECT SCOPE_IDENTITY();";
                            insertId = command.ExecuteScalar().ToString();
                        }
                        else {
                            command.ExecuteNonQuery();
                        }
                        connection.Close();
                        return true;
                    }
                }
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// update Sql-data
        /// </summary>
        private bool UpdateSQL(string source, string database, 
            string table, IEnumerable<SqlParameter> updateVars, IEnumerable<SqlParameter> whereVars) {
            // Builds a parameterized UPDATE in the same way as InsertSql. Example: SET from
            // @PrbIndex, @BefState and @BefJSON, and WHERE from @AuftragsID and @PrbID, give
            // UPDATE db_box.BOXJsonPark SET PrbIndex = @PrbIndex, BefState = @BefState, BefJSON =
            // @BefJSON WHERE AuftragsID = @AuftragsID and PrbID = @PrbID. A null whereVars gives
            // no WHERE clause. True means only that no exception occurred; the affected row count
            // is not checked.
            try {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder {
                    ConnectionString = $"Data Source={source};Database={database};"+
                                       $"Trusted_Connection=True;Persist Security Info=False;Integrated Security=sspi",
                };

                using(SqlConnection connection = new SqlConnection(builder.ConnectionString)) {
                    using(SqlCommand command = connection.CreateCommand()) {
                        command.CommandText = "UPDATE " + table + " SET";
                        bool firstelem = true;

                        foreach(var g in updateVars) {
                            command.CommandText += (firstelem ? " " : ", ") + g.ParameterName.Substring(1, g.ParameterName.Length - 1) + " = " + g.ParameterName;

                            firstelem = false;
                            command.Parameters.Add(g);
                        }
                        if(whereVars != null) {
                            command.CommandText += " WHERE";
                            firstelem = true;

                            foreach(var g in whereVars) {
                                // Where conditions are joined with "and", so a row must match
                                // every key parameter.
                                command.CommandText += (firstelem ? " " : " and ") + g.ParameterName.Substring(1, g.ParameterName.Length - 1) + " = " + g.ParameterName;
                                firstelem = false;
                                // Contains checks the parameter object itself, so an object passed
                                // in both lists is added only once and both the SET and the WHERE
                                // text use the same value.
                                if(!command.Parameters.Contains(g))
                                    command.Parameters.Add(g);
                            }
                        }

                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                        return true;
                    }
                }
            }
            catch(Exception) {
                return false;
            }
        }
        
        #region jsonContent
        /// <summary>
        /// get main data
        /// </summary>
        /// <param name="isLG">isLG</param>
        private JSON_maindetail getJSONMainDetail(string auftragsID, string prbID, ref string befTyp, ref string kdkrzl, 
            ref string statkrzl, ref bool isPAS, ref bool isEndBef, ref bool isLG, ref bool needsKumu) {
            // One head object is filled by every row of the head query; with several rows the last
            // row wins for each field and for every ref output.
            JSON_maindetail jMain = new JSON_maindetail();
            //Get data from DB
            var dbHeads = headDatas.FromSqlRaw("SELECT * FROM db_box.GetAufHeadExt(@AuftragsID, @PrbID)",
                new SqlParameter("@AuftragsID", auftragsID),
                new SqlParameter("@PrbID", prbID)
            );

            // No head row means no report: the caller turns this null into a null result without
            // reading anything else. Any() runs the query once, and the loop below runs it again.
            if (!dbHeads.Any())
                return null;

            foreach (VAULT_headData item in dbHeads) {
                kdkrzl = item.KundKrzl;
                statkrzl = item.StatKrzl;

                jMain.main_AuftragsID = item.AuftragsID;
                jMain.main_OriginID = clientIDStr;
                // The sub-origin ID is set only when the row has a LabSubGuid; otherwise it keeps
                // its default.
                if (item.LabSubGuid.HasValue)
                    jMain.main_OriginSubID = item.LabSubGuid.ToString();
                jMain.main_coding = item.AuftragsID;

                jMain.main_text = item.BefText;
                jMain.main_headtext = item.BefTextKopf;
                jMain.main_therapy = item.BefTextTherapie;
                jMain.main_jobType = item.jobType;

                // Maps the one-letter order type to the accounting type; any other letter,
                // including an empty one, gives jobAccountingType.unknown.
                jMain.main_AccType = item.AufArt switch {
                    "K" => jobAccountingType.GKVFA,
                    "V" => jobAccountingType.Selektiv,
                    "P" => jobAccountingType.PKVFA,
                    "L" => jobAccountingType.GKVLG,
                    "I" => jobAccountingType.IgeL,
                    "H" => jobAccountingType.ASV,
                    "M" => jobAccountingType.customer,
                    _ => jobAccountingType.unknown
                };

                // An empty LabArt leaves the lab type as it is, and an unlisted code falls to the
                // default arm, which keeps the current value, so only BS, MI and FO change it.
                if (item.LabArt != "")
                    jMain.main_LabType = item.LabArt switch {
                        "BS" => jobLabType.MedicalCheckup, //Gesundheitcheckup
                        "MI" => jobLabType.Microbiology, // Mibi/LG-Übernahme
                        "FO" => jobLabType.toxical, // Forensik
                        _ => jMain.main_LabType,//meistens hier F
                    };
                // ZytoReport is checked after the LabArt mapping and overrides it. A row flagged
                // both MI and ZytoReport ends up Cytology, and such a report never takes the
                // microbiology merge path in getJSONContent.
                if (item.ZytoReport)
                    jMain.main_LabType = jobLabType.Cytology;

                jMain.main_patTherapy = item.TherapieT;
                jMain.main_patDiagnosis = item.DiagnoseT;

                jMain.main_telefonReport = item.TelBefund;
                jMain.main_reportingPeople = item.BefVerantwortlich;

                //Eilig und wenn Eilig auch Notfall? Kommen hier als Flag. Bei Notfall ist auch Eilig gesetzt.
                if (item.Notfall)//wichtiger
                    jMain.main_UrgencyStatus = urgencyStatus.emergency;
                else if (item.Eilig)
                    jMain.main_UrgencyStatus = urgencyStatus.urgent;
                else jMain.main_UrgencyStatus = urgencyStatus.regular;

                // A non-empty befTyp argument wins over the row's BefTyp. isEndBef is set to true
                // for "E" and "N" and is never set back to false. Any other type gives emptyReport
                // with an empty status text.
                switch (befTyp == "" ? item.BefTyp : befTyp) {
                    case "E"://Endbefund
                        jMain.main_jobStatus = jobStatus.fullReport;
                        jMain.main_jobStatustext = "Endbefund";
                        isEndBef = true;
                        break;
                    case "T"://Teilbefund
                        jMain.main_jobStatus = jobStatus.partialReport;
                        jMain.main_jobStatustext = "Teilbefund";
                        break;
                    case "N":
                        jMain.main_jobStatus = jobStatus.revisedReport;
                        jMain.main_jobStatustext = "Nachtragsbefund";
                        isEndBef = true;
                        break;
                    default:
                        jMain.main_jobStatus = jobStatus.emptyReport;
                        jMain.main_jobStatustext = "";
                        break;
                }

                jMain.main_aufDate = item.AufDate;
                // The report date is always the current time, so the age calculation below falls
                // back to it only when the order date is missing.
                jMain.main_befDate = DateTime.Now;

                jMain.main_requestHeadContent = item.Profilheader;

                jMain.main_PAS = item.isPAS;
                isPAS = item.isPAS;


                //Einsender
                var customer = new JSON_customer {
                    cust_ID = item.KundKrzl,
                    cust_name = item.KundeName,
                    cust_statname = item.StationName,
                    cust_statnameshort = item.StationNameS,
                    cust_statID = item.StatKrzl,
                    cust_street = item.KundeStr,
                    cust_streetnr = item.KundeHnr,
                    cust_city = item.KundeOrt,
                    cust_postcode = item.KundePLZ,
                    cust_country = item.KundeLand,
                    cust_CustIDTour = item.KundeKdNrTour,
                    cust_salut = item.KundeAnrede,
                    cust_tour = item.Tour,
                    cust_BSNR = item.BSNR,
                    cust_LANR = item.LANR,
                    cust_tel = item.Telefon,
                    cust_fax = item.FaxNr,
                };
                jMain.main_customer = customer;

                //Patient
                var patient = new JSON_patient {
                    pat_name = item.Patient,
                    pat_lastname = item.PatientLastName,
                    pat_firstname = item.PatientFirstName,
                };
                // The appended "Z" makes Parse read the birthdate as UTC; Parse returns it
                // converted to local time, and ToUniversalTime turns it back to UTC. Text that
                // cannot be parsed throws out of this method.
                if (item.PatientGeb != "") //date
                    patient.pat_birthdate = DateTime.Parse(item.PatientGeb + "Z").ToUniversalTime();
                // The parse result is ignored, so an unparseable sex code leaves result at
                // default(sexEnum); the code is upper-cased first because the parse compares
                // case-sensitively.
                Enum.TryParse(item.PatientGeschl.ToUpper(), out sexEnum result);
                patient.pat_sex = result;
                patient.pat_pregnancy = item.PatientSSW;
                patient.pat_isPregnant = item.PatientSchwanger;
                patient.pat_locPatID = item.PatientKrzl;
                patient.pat_eternalPatID = item.PatientEternal;
                patient.pat_CustPatID = item.PatientExtPatID1;
                patient.pat_CustPatID2 = item.PatientExtPatID2;
                patient.pat_street = item.PatientStr;
                patient.pat_streetnr = item.PatientHnr;
                patient.pat_postcode = item.PatientPLZ;
                patient.pat_city = item.PatientOrt;
                patient.pat_country = item.PatientLand;
                patient.pat_InsurerID = item.Versicherung;
                patient.pat_InsuranceID = item.VersicherungsID;
                // Weight is narrowed to float, and the size is read with .Value, which throws when
                // the row has no size.
                patient.pat_weight = (float)item.PatientGewicht;
                patient.pat_Size = item.PatientGroesse.Value;

                // Age in days is the absolute day difference between birthdate and order date, or
                // report date when there is no order date. Example: a birthdate 30 days before the
                // order date gives 30, and one 30 days after it also gives 30 because of Math.Abs.
                // Any exception leaves the age null.
                int? be = null;
                try {
                    if (patient.pat_birthdate.HasValue) {
                        if (jMain.main_aufDate.HasValue)
#pragma warning disable IDE0007 // Schlüsselwort "var" verwenden
                            be = Math.Abs(patient.pat_birthdate.Value.Subtract((DateTime)jMain.main_aufDate).Days);
#pragma warning restore IDE0007 // Schlüsselwort "var" verwenden
                        else if (jMain.main_befDate.HasValue)
#pragma warning disable IDE0007 // Schlüsselwort "var" verwenden
                            be = Math.Abs(patient.pat_birthdate.Value.Subtract((DateTime)jMain.main_befDate).Days);
#pragma warning restore IDE0007 // Schlüsselwort "var" verwenden
                    }
                }
                catch { }
                patient.pat_AgeInDays = be;

                jMain.main_patient = patient;

                // befTyp is written back only while it is still empty, so it takes the first row's
                // BefTyp. Later rows then use that value in the switch above instead of their own.
                if (befTyp == "") {
                    befTyp = item.BefTyp;
                }

                // Both flags go back to the caller: isLG picks the accounting function, and
                // needsKumu decides whether the microbiology merge runs.
                isLG = item.isLG;
                needsKumu = item.KumuMibi;
            }
            // Reporting persons come from a separate function over the whole order, independent of
            // the head rows; the list replaces any earlier one, and it stays empty when no row is
            // returned.
            var dbBefV = befverantws.FromSqlRaw("SELECT * FROM dbo.getBefVerantwortTbl(@AuftragsID)",
                new SqlParameter("@AuftragsID", auftragsID)
            );

            List<JSON_person> persons = new List<JSON_person>();
            foreach(VAULT_befverantw item in dbBefV) {
                JSON_person person = new JSON_person {
                    person_name = item.Name,
                    person_lastname = item.Nachname,
                    person_firstname = item.Vorname,
                    person_titel = item.Titel,
                    person_tel = item.Tel,
                    person_fax = item.FAX,
                    person_mail = item.Mail,
                    person_salut = item.Anrede,
                };
                persons.Add(person);
            }
            jMain.main_reportingPersons = persons;

            return jMain;
        }

        /// <summary>
        /// get sample data
        /// </summary>
        private List<JSON_samples> getJSONSampleDetail(string auftragsID, string prbID, string befTyp) {
            // An empty prbID selects all samples of the order; any other value selects only that
            // sample. Both queries sort by PrbIndx.
            List<JSON_samples> jSampList = new List<JSON_samples>();

            //Get data from DB
            var retVal = prbID == "" 
                ? prbDatas.FromSqlRaw("SELECT * FROM db_box.GetAufProb(@AuftragsID) ORDER BY PrbIndx",
                    new SqlParameter("@AuftragsID", auftragsID)
                ) 
                : prbDatas.FromSqlRaw("SELECT * FROM db_box.GetAufProbByPrbID(@AuftragsID, @PrbID) ORDER BY PrbIndx",
                    new SqlParameter("@AuftragsID", auftragsID),
                    new SqlParameter("@PrbID", prbID)
                );

            foreach(VAULT_prbData dbsamp in retVal) {
                JSON_samples jSamp = new JSON_samples {
                    sample_ID = dbsamp.PrbID,
                    sample_matshort = dbsamp.Material,
                    sample_mat = dbsamp.MaterialLang,
                    sample_Index = dbsamp.PrbIndx,
                    sample_receivedate = dbsamp.AngelegtDate,
                    sample_collAmount = dbsamp.Sammelmenge,
                    sample_collTime = dbsamp.Sammelzeit,
                    sample_info = dbsamp.ProbZusatz,
                };

                // A null extraction date, or one equal to the fixed sentinel date in the
                // comparison, leaves sample_extractdate unset.
                if(dbsamp.AbnahmeDate != null && dbsamp.AbnahmeDate != new DateTime(1900, 1, 1)) {
                    jSamp.sample_extractdate = dbsamp.AbnahmeDate;
                }
                jSampList.Add(jSamp);
            }

            return jSampList;
        }

        /// <summary>
        /// get Content data
        /// </summary>
        private List<JSON_snglcontent> getJSONContentDetail(string auftragsID, string prbID, string befTyp, bool isMibi) {
            // ids collects the OriginPrintKrzl values whose profile accounting has already been
            // attached, so each profile is billed once across the whole result list, not once per
            // result row.
            List<JSON_snglcontent> jContList = new List<JSON_snglcontent>();

            List<string> ids = new List<string>();

            //Get data from DB
            try {
                // Accounting columns are requested only for final reports: @WithAbr is true only
                // when befTyp is "E". The sort keys fix the order of the results in the report.
                var retVal = contentDatas.FromSqlRaw("SELECT * FROM db_box.GetAufInhalt(@AuftragsID, @PrbID, @WithAbr, @BefArt) ORDER BY SortGrpPos, SortPos, ProbeErg, Material",
                    new SqlParameter("@AuftragsID", auftragsID),
                    new SqlParameter("@PrbID", prbID),
                    new SqlParameter("@WithAbr", befTyp == "E"),
                    new SqlParameter("@BefArt", befTyp)
                );

                foreach(VAULT_contentData dbCont in retVal) {
                    // isPatho is read with .Value, so a row without it throws, and the catch below
                    // then turns the whole list into null.
                    JSON_snglcontent jCont = new JSON_snglcontent {
                        scont_krzl = dbCont.LDTKrzlAlt,
                        scont_krzl8410 = dbCont.LDTUSNRAlt,
                        scont_name = dbCont.USName,
                        scont_clrName = dbCont.USNameClrLong,
                        scont_prbindx = dbCont.ProbeErg,
                        scont_prbnr = dbCont.Material,
                        scont_meth = dbCont.USMethode,
                        scont_methshort = dbCont.USMethodeKrzl,
                        scont_result = dbCont.Ergebnis,
                        scont_resultClr = dbCont.ClrErgebnis,
                        scont_resultLong = dbCont.BefLangErg,
                        scont_unit = dbCont.LDTEinheit,
                        scont_reftypshort = dbCont.RefTyp,
                        scont_reftyp = dbCont.RefTypLang,
                        scont_reflow = dbCont.NormVon,
                        scont_refhigh = dbCont.NormBis,
                        scont_reftext = dbCont.LDTNormText,
                        scont_reftext2 = dbCont.LDTNormZusatzText,

                        scont_LOINC = dbCont.LOINCID,

                        scont_isPatho = dbCont.isPatho.Value,
                        scont_LDTPatho = dbCont.LDTPatho
                    };

                    //Stornierung statt gesetzt:
                    if(dbCont.storniert == true) {
                        // Cancellation takes precedence over every other state; only rows that are
                        // not cancelled are classified by isDone.
                        jCont.scont_status = parameterStatus.canceled;
                    }
                    else {
                        //Als Fertig gesetzt
                        if(dbCont.isDone == true) {
                            jCont.scont_status = parameterStatus.reported;
                        }
                        else if(dbCont.isDone == false) {
                            jCont.scont_status = parameterStatus.unreported;
                        }
                        else {
                            // Reached only when isDone is null; such a row is hidden when it is
                            // explicitly inactive, and otherwise its status keeps its default.
                            if(dbCont.Aktiv==false)
                                jCont.scont_status = parameterStatus.hidden;
                        }
                    }

                    jCont.scont_text = dbCont.USText;

                    jCont.scont_errorText = dbCont.ErrorBearbText;

                    jCont.scont_indexText = dbCont.IndiceText;
                    jCont.scont_interpretation = dbCont.Interpretation;
                    jCont.scont_usInterpret = dbCont.USInterpret;

                    //Fehlerhafte Befunde. Wenn Ergebnis Leer, dann Ergebnis des Befundes kopieren
                    if(!String.IsNullOrEmpty(dbCont.ErgText) && String.IsNullOrEmpty(jCont.scont_result.Replace(" ", "")) &&
                        String.IsNullOrEmpty((jCont.scont_resultClr.Replace(" ", ""))) && String.IsNullOrEmpty(jCont.scont_resultLong.Replace(" ", ""))) {
                        // Example: Ergebnis "  ", ClrErgebnis "" and BefLangErg " " with ErgText
                        // "X" give result "X" and clear result "X", while the long result stays as
                        // it was. A non-blank value in any of the three fields stops the copy.
                        jCont.scont_result = dbCont.ErgText;
                        jCont.scont_resultClr = dbCont.ErgText;
                        //Wenn es in der StandBy doppelt im Result vorhanden ist, dann aus der Befundtext löschen
                        if(jCont.scont_text != null) {
                            // Every occurrence of ErgText is removed from the result text, and
                            // only carriage returns and line feeds are trimmed from both ends, not
                            // spaces.
                            jCont.scont_text = jCont.scont_text.Replace(dbCont.ErgText, "").Trim('\r', '\n');
                        }
                    }

                    // A non-empty DrawData is turned into an image of type SebiaElpho and stored
                    // as a Base64 string; any failure in the conversion is swallowed and the
                    // result row simply has no image.
                    if(dbCont.DrawData != "") {
                        try {
                            GraphicConversion gc = new GraphicConversion();
                            byte[] imgStrm = gc.getImageStream(GraphicType.SebiaElpho, dbCont.DrawData);
                            jCont.scont_Image = Convert.ToBase64String(imgStrm);
                        }
                        catch{ }
                    }

                    //MIBI-Antibiotikatest
                    if (isMibi && string.IsNullOrEmpty(jCont.scont_text)) {
                        // Only a result with an empty text gets the LDTTEErgebnis value, so an
                        // existing text is never replaced.
                        jCont.scont_text = dbCont.LDTTEErgebnis;
                    }

                    #region Abrechnung
                    // Up to three positions are added per row, skipping each empty PosAbrechnungN.
                    // A price that int.TryParse cannot read becomes 0, so "12,50" gives 0. A
                    // missing PosMultAbrechnungN makes .Value throw into the catch. All three
                    // positions share the row's LDTMultipl as extra info.
                    jCont.scont_accounting = new List<JSON_accounting>();
                    if (!dbCont.PosAbrechnung1.Equals(""))
                    {
                        JSON_accounting jAcc = new JSON_accounting
                        {
                            acc_ID = dbCont.PosAbrechnung1,
                            acc_IDName = dbCont.PosAbrechnungName1,
                            acc_IDCount = dbCont.PosMultAbrechnung1.Value,
                            acc_AddInfo = dbCont.LDTMultipl
                        };
                        int.TryParse(dbCont.LDTPosPreis1, out var val);
                        jAcc.acc_IDPrice = val;

                        jCont.scont_accounting.Add(jAcc);
                    }
                    if (!dbCont.PosAbrechnung2.Equals(""))
                    {
                        JSON_accounting jAcc = new JSON_accounting
                        {
                            acc_ID = dbCont.PosAbrechnung2,
                            acc_IDName = dbCont.PosAbrechnungName2,
                            acc_IDCount = dbCont.PosMultAbrechnung2.Value,
                            acc_AddInfo = dbCont.LDTMultipl
                        };
                        int.TryParse(dbCont.LDTPosPreis2, out var val);
                        jAcc.acc_IDPrice = val;

                        jCont.scont_accounting.Add(jAcc);
                    }
                    if (!dbCont.PosAbrechnung3.Equals(""))
                    {
                        JSON_accounting jAcc = new JSON_accounting
                        {
                            acc_ID = dbCont.PosAbrechnung3,
                            acc_IDName = dbCont.PosAbrechnungName3,
                            acc_IDCount = dbCont.PosMultAbrechnung3.Value,
                            acc_AddInfo = dbCont.LDTMultipl
                        };
                        int.TryParse(dbCont.LDTPosPreis3, out var val);
                        jAcc.acc_IDPrice = val;

                        jCont.scont_accounting.Add(jAcc);
                    }
                    //Profilabrechung auch setzen
                    if (!String.IsNullOrEmpty(dbCont.ProfilPosAbrechnung1))
                    {
                        // Profile positions are attached only to the first result row of each
                        // OriginPrintKrzl. Example: rows with origins A, A and B give profile
                        // entries on the first A row and on the B row only. The second profile
                        // position is added only together with the first.
                        if (!ids.Contains(dbCont.OriginPrintKrzl))
                        {
                            JSON_accounting jAcc = new JSON_accounting
                            {
                                acc_ID = dbCont.ProfilPosAbrechnung1,
                                acc_IDName = dbCont.ProfilPosAbrechnungName1,
                                acc_IDCount = dbCont.ProfilPosMultAbrechnung1.Value,
                                acc_AddInfo = dbCont.LDTProfilMultipl
                            };
                            int.TryParse(dbCont.ProfilLDTPosPreis1, out var val);
                            jAcc.acc_IDPrice = val;

                            jCont.scont_accounting.Add(jAcc);
                            ids.Add(dbCont.OriginPrintKrzl);
                            if (!string.IsNullOrEmpty(dbCont.ProfilPosAbrechnung2))
                            {
                                JSON_accounting jAcc1 = new JSON_accounting
                                {
                                    acc_ID = dbCont.ProfilPosAbrechnung2,
                                    acc_IDName = dbCont.ProfilPosAbrechnungName2,
                                    acc_IDCount = dbCont.ProfilPosMultAbrechnung2.Value,
                                    acc_AddInfo = dbCont.LDTProfilMultipl
                                };
                                int.TryParse(dbCont.ProfilLDTPosPreis2, out var val1);
                                jAcc1.acc_IDPrice = val1;

                                jCont.scont_accounting.Add(jAcc1);
                                ids.Add(dbCont.OriginPrintKrzl);
                            }
                        }
                    }
                    // A row without any position carries null instead of an empty accounting list.
                    if (jCont.scont_accounting.Count == 0)
                        jCont.scont_accounting = null;
                    #endregion

                    #region Methoden
                    JSON_snglcontOrigin jOrg = new JSON_snglcontOrigin();
                    // The origin is attached only when OriginPrintKrzl is non-empty; otherwise
                    // scont_origin keeps its default.
                    if (!dbCont.OriginPrintKrzl.Equals(""))
                    {
                        jOrg.scontOrigin_originShort = dbCont.OriginPrintKrzl;
                        jOrg.scontOrigin_originName = dbCont.OriginPrint;
                        jCont.scont_origin = jOrg;
                    }
                    #endregion
                    jContList.Add(jCont);
                }
            }
            catch(Exception ex) {
                // The message, stack trace and any inner exception are written to the console
                // before the method gives up with null; results converted so far are discarded.
                Console.WriteLine("Error: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine + ex.InnerException?.ToString());
                return null;
            }

            return jContList;
        }

        /// <summary>
        /// get accounting detail for Self-Liquidation
        /// </summary>
        private List<JSON_accounting> getJSONaccDetail(string auftragsID, bool isLG) {
            // isLG chooses between exactly two database function names, which are the only values
            // that can reach the interpolated SQL. Rows are sorted by EBMKapitel and id.
            List<JSON_accounting> jAccList = new List<JSON_accounting>();

            //Daten holen
            var retVal = accDat.FromSqlRaw($"SELECT * FROM db_box.{(isLG ? "getAuftragLGMDZiffern" : "getAuftragLaborBudget")}(@AuftragsID) ORDER BY EBMKapitel, id",
                new SqlParameter("@AuftragsID", auftragsID)
            );

            foreach(VAULT_accounting dbAcc in retVal) {
                JSON_accounting jAcc = new JSON_accounting {
                    acc_Chapter = dbAcc.EBMKapitel,
                    acc_ID = dbAcc.ZifferID,
                };
                try {
                    // The count is the text before the first "x" of ZifferStr, with spaces
                    // removed. Example: "2 x" gives "2 ", then "2", then 2. Text that does not
                    // parse, or a null ZifferStr, gives a count of 1.
                    jAcc.acc_IDCount = int.Parse(dbAcc.ZifferStr.Split("x")[0].Replace(" ", ""));
                }catch {
                    jAcc.acc_IDCount = 1;
                }

                jAcc.acc_IDName = dbAcc.Bezeichnung;
                // The price stays text in acc_IDPriceStr; unlike the per-result positions it is
                // not parsed into a number.
                jAcc.acc_IDPriceStr = dbAcc.ZifferPreis;
                jAccList.Add(jAcc);
            }

            return jAccList;
        }
        #endregion

        /// <summary>
        /// Uses the same Windows-authenticated connection string as InsertSql and UpdateSQL, built
        /// from the constructor fields.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder {
                ConnectionString = $"Data Source={sqlserverdata};Database={sqldbname};" +
                                   $"Trusted_Connection=True;Persist Security Info=False;Integrated Security=sspi",
            };

            optionsBuilder.UseSqlServer(builder.ConnectionString);
            // Detailed errors make EF Core add more context to the exceptions thrown when query
            // rows are materialized.
            optionsBuilder.EnableDetailedErrors();
        }

        /// <summary>
        /// Row sets for the database functions and the park table; this class reads each one only
        /// through FromSqlRaw and writes nothing through EF.
        /// </summary>
        private DbSet<VAULT_headData> headDatas { get; set; }
        private DbSet<VAULT_prbData> prbDatas { get; set; }
        private DbSet<VAULT_contentData> contentDatas { get; set; }
        private DbSet<VAULT_befverantw> befverantws { get; set; }
        private DbSet<VAULT_routData> routDat { get; set; }
        private DbSet<VAULT_accounting> accDat { get; set; }
        private DbSet<VAULT_BoxJsonPark> jsonPark { get; set; }

	    protected override void OnModelCreating(ModelBuilder modelBuilder) {
            // Keyless entities let EF materialize function rows that have no primary key; tracking
            // and updates through EF are not possible for them.
            modelBuilder.Entity<VAULT_headData>().HasNoKey();
            modelBuilder.Entity<VAULT_prbData>().HasNoKey();
            modelBuilder.Entity<VAULT_contentData>().HasNoKey();
            modelBuilder.Entity<VAULT_befverantw>().HasNoKey();
            modelBuilder.Entity<VAULT_routData>().HasNoKey();


            // Sets an empty-string database default for each listed text column of the result
            // rows; EF applies such defaults on inserts and when it creates a schema, while this
            // class only queries these rows.
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.AuftragsID).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.AuftragsID).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.Material).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.ProbeErg).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.MaterialName).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USName).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USNameClr).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USNameClrLong).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.Kurztext).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.Ergebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.BefLangErg).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.ClrErgebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.NoFormatErgebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.Einheit).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.Interpretation).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.Version).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.AbbrTyp).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.AStatus).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.NormVon).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.NormBis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.RefBereich).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.RefBereichLang).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.NormText).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USMethode).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USMethodeKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USText).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTUSText).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USInterpret).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.OriginKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.OriginEbene).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.OriginPrint).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.OriginPrintKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.ErrorBearbText).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.RefTyp).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.RefTypLang).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USEbene).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.USVersion).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.Rohergebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.NormTyp).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTErgebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTTEErgebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTNormVon).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTNormBis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTRefBereich).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTRefBereichLang).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTStatus).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTPatho).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTNormText).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTNormZusatzText).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.PosAbrechnung).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.ProfilAbrechnung).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.NormZusatz).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.Sammelmenge).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.SammelUnit).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.SammelGesamt).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.SammelZeit).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.AbnahmeDate).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.AbnhameZeit).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTKrzlAlt).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTEinheit).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTPosPreis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTMultipl).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTProfilPosPreis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTProfilMultipl).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTStorno).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTUSNRAlt).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.MatKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.OriginLDTPrint).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.ANStatus).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.PosAbrechnung1).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTPosPreis1).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.PosAbrechnung2).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTPosPreis2).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.PosAbrechnung3).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LDTPosPreis3).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.HL7Ergebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.LastHL7Ergebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.OrigPrbID).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.WerteTyp).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.RefOrigTyp).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.OriginKrzlAlt).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.IndiceText).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.OriginKrzlLDT).HasDefaultValue("");
            modelBuilder.Entity<VAULT_contentData>().Property(b => b.ErgText).HasDefaultValue("");

            // Same empty-string defaults for the reporting person rows read in getJSONMainDetail.
            modelBuilder.Entity<VAULT_befverantw>().Property(b => b.UsrKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULT_befverantw>().Property(b => b.Name).HasDefaultValue("");
            modelBuilder.Entity<VAULT_befverantw>().Property(b => b.Nachname).HasDefaultValue("");
            modelBuilder.Entity<VAULT_befverantw>().Property(b => b.Vorname).HasDefaultValue("");
            modelBuilder.Entity<VAULT_befverantw>().Property(b => b.Titel).HasDefaultValue("");
            modelBuilder.Entity<VAULT_befverantw>().Property(b => b.Tel).HasDefaultValue("");
            modelBuilder.Entity<VAULT_befverantw>().Property(b => b.FAX).HasDefaultValue("");
            modelBuilder.Entity<VAULT_befverantw>().Property(b => b.Mail).HasDefaultValue("");
            modelBuilder.Entity<VAULT_befverantw>().Property(b => b.Anrede).HasDefaultValue("");
        }
    }
}
