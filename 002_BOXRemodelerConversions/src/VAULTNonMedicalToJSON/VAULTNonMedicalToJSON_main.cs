/*
 * Reads one order, its samples and its result rows from SQL Server through three table-valued
 * functions and assembles them into a JSONContent report. The class is itself an EF Core
 * DbContext. The constructor stores server, client ID and validity, OnConfiguring builds the
 * connection from them, and OnModelCreating registers the three row types as keyless so they are
 * only read through FromSqlRaw. getJSONContent runs the header query first, then copies the
 * header's ref outputs (sensory, labeling, type, description) into each sample, and finally loads
 * the result rows. A null from the header or result step makes the whole report null.
 */
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BOXRemodeler.Conversions.VAULTNonMedicalToJSON
{
    /// <summary>
    /// Each instance is tied to the server passed to its constructor, because EF Core calls
    /// OnConfiguring once per context instance and that method reads sqlserverdata. To query
    /// another server, create a new instance.
    /// </summary>
    public class VAULTNonMedicalToJSON_main : DbContext
    {

        //Needed Strings
        string sqlserverdata;
        /// <summary>
        /// Set to a fixed database name in the constructor and inserted into the connection string
        /// as the Database value. The three functions are then called with the db_box schema prefix
        /// inside that database.
        /// </summary>
        string sqldbname;
        /// <summary>
        /// Copied as given into main_OriginID of the header. Nothing here checks it, so whatever
        /// the caller passed, null included, ends up in the report.
        /// </summary>
        string clientIDStr;

        /// <summary>
        /// Passed unchanged to JSONContent.SetNewData at the start of each report. Null is allowed
        /// by the type and is forwarded as is.
        /// </summary>
        int? ValidTill;

        /// <summary>
        /// These are the query roots for the three table-valued functions, and each one is used
        /// only with FromSqlRaw. OnModelCreating marks their entity types keyless, so the rows read
        /// through them are not change-tracked and cannot be saved back.
        /// </summary>
        DbSet<VAULTNonMedical_headData> headDatas { get; set; }
        DbSet<VAULTNonMedical_prbData> prbDatas { get; set; }
        DbSet<VAULTNonMedical_contentData> contentDatas { get; set; }

        /// <summary>
        /// Stores the inputs that OnConfiguring will read. sqlServer becomes the Data Source,
        /// clientID becomes the origin ID in every header, and reportValidTill is the value handed
        /// to SetNewData.
        /// </summary>
        public VAULTNonMedicalToJSON_main(string sqlServer, string clientID, int? reportValidTill)
        {
            sqlserverdata = sqlServer;
            sqldbname = "Auftrag";
            clientIDStr = clientID;
            ValidTill = reportValidTill;

            // The first use of the context makes EF Core run OnConfiguring and build the model, so
            // the fields above must be assigned before this call. Moving it earlier would build
            // the connection string with an empty Data Source. No entities are tracked yet, so
            // nothing is written.
            SaveChanges();
        }

        /// <summary>
        /// Builds the full report for one order. It returns null when auftragsID is null, when no
        /// header row is found or when the results can't be read. prbID is either a single sample
        /// ID, the wildcard "|ANY|", or an empty string. The header is resolved first because its out values (sensory, labeling,
        /// material type, description) are copied into every sample.
        /// </summary>
        public JSONContent? getJSONContent(string auftragsID, string prbID, string usrkrzl)
        {
            // Only auftragsID is checked here. prbID and usrkrzl are passed on to the queries
            // exactly as given.
            if (auftragsID == null)
            {
                return null;
            }

            List<JSON_protocol> protData = new List<JSON_protocol>();
            JSON_protocol protCont = new JSON_protocol();
            // Taken before any query runs, so the gap to prot_outSys covers all database work plus
            // the mapping into JSON objects.
            protCont.prot_inSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt");

            JSONContent jsonContent = new JSONContent();
            // Called before any data is set. If a later step returns null, this partly built
            // object is simply dropped.
            jsonContent.SetNewData(ValidTill);

            // These locals only seed the ref arguments. getJSONMainDetail overwrites all of them
            // for every header row it reads. When no row exists it returns null before they are
            // used.
            string findKDKrzl = ""; string findStatKrzl = ""; bool findSensory = false; bool findLabeling = false;
            JSON_enums.nonMedicalType nonMedType = JSON_enums.nonMedicalType.food; string findnonMedText = "";
            // Must run before getJSONSampleDetail, because the sample step takes sensory,
            // labeling, type and description from here rather than from its own query.
            JSON_maindetail? mainDetail = getJSONMainDetail(auftragsID, prbID, ref findKDKrzl, ref findStatKrzl, ref findSensory, ref findLabeling, usrkrzl, ref nonMedType, ref findnonMedText);

            // A missing header ends the report here, before the sample and result queries are ever
            // sent.
            if (mainDetail == null)
            {
                return null;
            }

            jsonContent.SetHeadData(mainDetail, true);
            // Not null-checked. The sample step returns an empty list when the function yields no
            // rows, and a database exception there is not caught and reaches the caller.
            jsonContent.SetPrbData(getJSONSampleDetail(auftragsID, prbID, findSensory, findLabeling, nonMedType, findnonMedText));
            // The third argument is true for a single sample ID and for "|ANY|", and false only
            // for the empty string.
            List<JSON_snglcontent>? contentDetail = getJSONContentDetail(auftragsID, prbID, (prbID != ""));
            // Null means the result query or its mapping threw. The header and samples already set
            // on jsonContent are discarded with it.
            if (contentDetail == null)
            {
                return null;
            }
            jsonContent.SetContData(contentDetail);
            // prot_outSys and prot_time are both taken after all queries, so they mark the end of
            // the conversion. prot_time keeps a DateTime, while prot_inSys and prot_outSys are
            // formatted strings.
            protCont.prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt");
            protCont.prot_type = JSON_enums.protocolTypes.INPUT;
            protCont.prot_time = DateTime.Now;
            // The executing assembly's version is appended, so the protocol entry records which
            // build of this converter produced the report.
            protCont.prot_info = "VAULT To JSON " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            protData.Add(protCont);
            jsonContent.SetProtData(protData);

            return jsonContent;
        }

        /// <summary>
        /// Runs db_box.GetAufHeadBef and fills one JSON_maindetail from it. Along the way it writes
        /// the customer and station codes, the sensory and labeling flags, the order description
        /// and the type derived from it back through the ref parameters. Returns null when the
        /// function yields no row. With several rows, each one overwrites the same mainDetail and
        /// ref values, so the last row read decides the result. main_OriginSubID and
        /// main_reportingPersons keep an earlier row's value when a later row leaves them unset.
        /// </summary>
        private JSON_maindetail? getJSONMainDetail(string auftragsID, string prbID, ref string kdkrzl, ref string statkrzl, ref bool sensory, ref bool labeling, string usrkrzl, ref JSON_enums.nonMedicalType nonMedType, ref string nonMedTypeText)
        {
            JSON_maindetail mainDetail = new JSON_maindetail();

            // All three inputs are sent as SqlParameters, not spliced into the SQL text. Because
            // headList is composed with Any() below, EF Core wraps this SQL in an outer query,
            // which works only while the raw text has no ORDER BY.
            IQueryable<VAULTNonMedical_headData> headList = headDatas.FromSqlRaw("SELECT * FROM db_box.GetAufHeadBef(@AuftragsID, @PrbID, @UsrKrzl)",
                new SqlParameter("@AuftragsID", auftragsID),
                new SqlParameter("@PrbID", prbID),
                new SqlParameter("@UsrKrzl", usrkrzl));

            // Any() sends its own EXISTS query, and the foreach below sends the function call
            // again, so the function runs twice for an order that is found.
            if (!headList.Any())
            {
                return null;
            }

            foreach (VAULTNonMedical_headData jobDetail in headList)
            {
                kdkrzl = jobDetail.KDKrzl;
                statkrzl = jobDetail.StatKrzl;

                // Compacts the stored sample-number range. "12-34 bis 12-40" first loses every
                // hyphen and becomes "1234 bis 1240". Then " bis " turns into a hyphen, giving
                // "1234-1240". The order of the two Replace calls matters, because the second one
                // adds a hyphen that the first would otherwise remove.
                string aufnString = jobDetail.Probennummern.Replace("-", "").Replace(" bis ", "-");

                // auftragsID is not used here. With the wildcard, the order is identified by the
                // range string. With a single ID or an empty prbID, prbID itself is stored, so an
                // empty prbID gives an empty main_AuftragsID.
                mainDetail.main_AuftragsID = prbID == "|ANY|" ? aufnString : prbID;
                mainDetail.main_OriginID = clientIDStr;
                // LabSubGuid is nullable, and only a present value is turned into its string form.
                // Otherwise main_OriginSubID keeps whatever it held before.
                if (jobDetail.LabSubGuid.HasValue)
                    mainDetail.main_OriginSubID = jobDetail.LabSubGuid.ToString();
                    
                
                // Accounting type, lab type and urgency are fixed for every order from this source
                // and are not read from the row.
                mainDetail.main_AccType = JSON_enums.jobAccountingType.unknown;
                mainDetail.main_LabType = JSON_enums.jobLabType.NonMedical;
                mainDetail.main_UrgencyStatus = JSON_enums.urgencyStatus.regular;

                mainDetail.main_aufDate = jobDetail.AufDatum;
                // main_befDate is the time of conversion, not a value from the database, so two
                // runs for the same order differ here.
                mainDetail.main_befDate = DateTime.Now;

                // Only the status "EB" marks the order as fullReport. Every other value, including an
                // empty one, reports it as partialReport.
                mainDetail.main_jobStatus = (jobDetail.PBStatus == "EB") ? JSON_enums.jobStatus.fullReport : JSON_enums.jobStatus.partialReport;
                // The status text is passed through as delivered, whichever of the two job
                // statuses was chosen above.
                mainDetail.main_jobStatustext = jobDetail.PBStatusText;

                // The customer block mixes customer and station columns. cust_ID and cust_statID
                // carry the same codes that are returned through kdkrzl and statkrzl.
                JSON_customer cust = new JSON_customer
                {
                    cust_ID = jobDetail.KDKrzl,
                    cust_name = jobDetail.KundeName,
                    cust_statname = jobDetail.StationName,
                    cust_statnameshort = jobDetail.StationNameLTR,
                    cust_statID = jobDetail.StatKrzl,
                    cust_street = jobDetail.KundeAddr,
                    cust_city = jobDetail.KundeOrt,
                    cust_postcode = jobDetail.KundePLZ,
                    cust_country = jobDetail.KundeLand,
                    cust_salut = jobDetail.KundeAnrede,
                    cust_tel = jobDetail.Telefon,
                    cust_fax = jobDetail.FaxNr
                };

                mainDetail.main_customer = cust;

                // The presence test uses ADName, but the combined name written to
                // main_reportingPeople comes from ADNameFull. When ADName is null or empty, no
                // reporting person is set from this row.
                if (!string.IsNullOrEmpty(jobDetail.ADName))
                {

                    mainDetail.main_reportingPeople = jobDetail.ADNameFull;

                    JSON_person person = new JSON_person
                    {
                        person_name = jobDetail.ADNameFull,
                        person_lastname = jobDetail.ADName,
                        person_firstname = jobDetail.ADFirstName,
                        person_fax = jobDetail.ADFax,
                        person_tel = jobDetail.ADTel,
                        person_mail = jobDetail.ADMail,
                        person_titel = jobDetail.ADTitel,
                        person_salut = jobDetail.ADAnrede,

                    };


                    // A new single-entry list replaces any earlier list, so even with several
                    // header rows at most one reporting person is stored.
                    mainDetail.main_reportingPersons = new List<JSON_person>
                {
                    person
                };
                }

                // An empty patient object with blank names is always attached, so main_patient is
                // never left unset by this method.
                JSON_patient pat = new JSON_patient
                {
                    pat_name = "",
                    pat_lastname = "",
                    pat_firstname = ""
                };

                mainDetail.main_patient = pat;

                // Null database flags count as false.
                sensory = jobDetail.Sensorik ?? false;
                labeling = jobDetail.Kennzeichnung ?? false;
                nonMedTypeText = jobDetail.AufBezeichnung;
                // The checks run in order on a lower-cased copy, and the first match wins.
                // "abwasser" is tested before "wasser" because every text that contains the first
                // also contains the second. For "Abwasserprobe" the lower-cased text hits the
                // second branch and gives waistwater; with the two checks swapped it would be
                // classed as waters. A text containing both "lebensmittel" and "wasser" ends up as
                // food.
                if (nonMedTypeText.ToLower().Contains("lebensmittel"))
                {
                    nonMedType = JSON_enums.nonMedicalType.food;
                }
                else if (nonMedTypeText.ToLower().Contains("abwasser"))
                {
                    nonMedType = JSON_enums.nonMedicalType.waistwater;
                }
                else if (nonMedTypeText.ToLower().Contains("wasser"))
                {
                    nonMedType = JSON_enums.nonMedicalType.waters;
                }
                else if(nonMedTypeText.ToLower().Contains("feststoffe"))
                {
                    nonMedType = JSON_enums.nonMedicalType.solidStates;
                }
                else
                {
                    // A description that contains none of the four keywords, an empty one
                    // included, is marked notproduced.
                    nonMedType = JSON_enums.nonMedicalType.notproduced;
                }



            }

            return mainDetail;
        }

        /// <summary>
        /// Runs db_box.GetAufProbBef and maps each row to one JSON_samples, in the order the query
        /// returns them, which is by PrbIndx. The four order-level values passed in are the same
        /// for every sample; only the per-row columns differ. An empty result gives an empty list,
        /// never null, and exceptions are not caught here.
        /// </summary>
        private List<JSON_samples> getJSONSampleDetail(string auftragsID, string prbID, bool sensory, bool labeling, JSON_enums.nonMedicalType nonMedType, string nonMedTypeText)
        {
            List<JSON_samples> jsonSingleSampleDetail = new List<JSON_samples>();

            // The ORDER BY inside the raw SQL fixes the output order. Adding LINQ operators to
            // sampleList would make EF Core wrap this text in a subquery, which SQL Server rejects
            // while the text ends in ORDER BY.
            var sampleList = prbDatas.FromSqlRaw("SELECT * FROM db_box.GetAufProbBef(@AuftragsID, @PrbID) ORDER BY PrbIndx",
            new SqlParameter("@AuftragsID", auftragsID),
            new SqlParameter("@PrbID", prbID));

            // The query is sent when this loop starts enumerating, and rows are mapped as they are
            // read.
            foreach (VAULTNonMedical_prbData probDetail in sampleList)
            {
                JSON_samples jsonSample = new JSON_samples
                {
                    sample_ID = probDetail.PrbID,
                    sample_matshort = probDetail.Material,
                    sample_mat = probDetail.MaterialLang,
                    sample_Index = probDetail.PrbIndx,
                    sample_receivedate = probDetail.Angelegt
                };


                // An Abnahme equal to midnight on 1 January 1900 is treated as having no extract
                // date, and sample_extractdate keeps its default. Any other value is copied.
                if (probDetail.Abnahme != new DateTime(1900, 1, 1, 0, 0, 0))
                {
                    jsonSample.sample_extractdate = probDetail.Abnahme;   
                }

                jsonSample.sample_info = probDetail.ProbenZusatz;
                // This overwrites the Angelegt value set in the initializer, so sample_receivedate
                // ends up holding ProbEingangDat.
                jsonSample.sample_receivedate = probDetail.ProbEingangDat;

                jsonSample.sample_nonMedical = new JSON_nonMedical()
                {
                    nonMed_Amount = probDetail.Menge,
                    nonMed_ReceiveStatus = probDetail.Zustand,
                    nonMed_collectionPlace = probDetail.Entnahmeort,
                    nonMed_collectionSpot = probDetail.Entnahmestelle,
                    nonMed_Temperature = probDetail.Temp,
                    nonMed_TemperatureMin = probDetail.TempMin,
                    nonMed_TemperatureMax = probDetail.TempMax,
                    nonMed_Note = probDetail.Hinweis,
                    nonMed_SampleCollector = probDetail.ProbNehmer,
                    nonMed_SampleCollectionType = probDetail.ProbNehmTechnik,
                    nonMed_EditStart = probDetail.USBeginn,
                    nonMed_sensoryLook = probDetail.SP_Aussehen,
                    nonMed_sensorySmell = probDetail.SP_Geruch,
                    nonMed_sensoryTaste = probDetail.SP_Geschmack,
                    nonMed_sensoryTexture = probDetail.SP_Textur,
                    nonMed_sensoryPackaging = probDetail.SP_Verpackung,
                    nonMed_sensoryMethod = probDetail.SP_Methode,
                    nonMed_sensoryAnalysis = sensory,
                    nonMed_Labeling = labeling,
                    nonMed_nonMedicalType = nonMedType,
                    nonMed_orderDescription = nonMedTypeText,
                    nonMed_sampleStatus = (probDetail.BearbStatus == "K") ?
                                            JSON_enums.nonMedicalSampleStatus.noContent :
                                            (probDetail.BearbStatus == "U") ?
                                            JSON_enums.nonMedicalSampleStatus.notStarted :
                                            (probDetail.BearbStatus == "P") ?
                                            JSON_enums.nonMedicalSampleStatus.inCheck :
                                            (probDetail.BearbStatus == "I") ?
                                            JSON_enums.nonMedicalSampleStatus.inEdit :
                                            (probDetail.BearbStatus == "T") ?
                                            JSON_enums.nonMedicalSampleStatus.partiallyDone :
                                            (probDetail.BearbStatus == "F") ?
                                            JSON_enums.nonMedicalSampleStatus.done :
                                            (probDetail.BearbStatus == "B") ?
                                            JSON_enums.nonMedicalSampleStatus.reported :
                                            (probDetail.BearbStatus == "R") ?
                                            JSON_enums.nonMedicalSampleStatus.billed :
                                            JSON_enums.nonMedicalSampleStatus.inCheck,
                    nonMed_jobStatus = (probDetail.BearbStatus == "K") ?
                                            JSON_enums.jobStatus.emptyReport :
                                            (probDetail.BearbStatus == "U") ?
                                            JSON_enums.jobStatus.emptyReport :
                                            (probDetail.BearbStatus == "P") ?
                                            JSON_enums.jobStatus.emptyReport :
                                            (probDetail.BearbStatus == "I") ?
                                            JSON_enums.jobStatus.emptyReport :
                                            (probDetail.BearbStatus == "T") ?
                                            JSON_enums.jobStatus.partialReport :
                                            (probDetail.BearbStatus == "F") ?
                                            JSON_enums.jobStatus.partialReport :
                                            (probDetail.BearbStatus == "B") ?
                                            JSON_enums.jobStatus.fullReport :
                                            (probDetail.BearbStatus == "R") ?
                                            JSON_enums.jobStatus.fullReport :
                                            JSON_enums.jobStatus.emptyReport
                };

                jsonSingleSampleDetail.Add(jsonSample);
            }

            return jsonSingleSampleDetail;
        }

        /// <summary>
        /// Runs db_box.GetAufInhaltBef and maps each result row to one JSON_snglcontent, keeping
        /// the SQL order by sort group, sort position, sample and material. Any exception during
        /// the query or the mapping is logged to the console and turns the whole result into null.
        /// The caller then drops the report instead of returning a partial result list.
        /// </summary>
        private List<JSON_snglcontent>? getJSONContentDetail(string auftragsID, string prbID, bool isMibi)
        {
            var singleContentDetail = new List<JSON_snglcontent>();

            var sampleSortList = new List<string> { };


            //Untersuchungsliste
            try
            {
                // Only auftragsID and prbID vary between calls. @WithAbr is always false and
                // @BefArt is always the empty string.
                var jobDetail = new
                 SqlParameter("@AuftragsID", auftragsID);
                var prbDetail = new SqlParameter("@PrbID", prbID);
                var withAbr = new SqlParameter("@WithAbr", false);
                var befArt = "";
                var jobInhaltData = new SqlParameter("@BefArt", befArt);

                // FromSqlRaw only builds the query, and the SQL runs when the foreach below
                // enumerates it. That is why both the call and the loop sit inside the try, so
                // database errors are caught as well as mapping errors.
                var result = contentDatas
                .FromSqlRaw("SELECT * FROM db_box.GetAufInhaltBef(@AuftragsID, @PrbID, @WithAbr, @BefArt) ORDER BY SortGrpPos, SortPos, ProbeErg, Material",
                    jobDetail, prbDetail, withAbr, jobInhaltData);

                foreach (VAULTNonMedical_contentData vaultContDetail in result)
                {
                    // scont_name and scont_clrName both take USDruBezeichnung. scont_prbindx comes
                    // from ProbeErg and scont_prbnr from Material. A null isPathol counts as not
                    // pathological.
                    JSON_snglcontent jsonContDetail = new JSON_snglcontent
                    {
                        scont_krzl = vaultContDetail.USKrzl,
                        scont_name = vaultContDetail.USDruBezeichnung,
                        scont_clrName = vaultContDetail.USDruBezeichnung,
                        scont_prbindx = vaultContDetail.ProbeErg,
                        scont_prbnr = vaultContDetail.Material,
                        scont_isPatho = vaultContDetail.isPathol ?? false,
                        scont_meth = vaultContDetail.USMethode,
                        scont_methshort = vaultContDetail.USMethodeKrzl,
                        scont_result = vaultContDetail.Befundergebnis,
                        scont_resultClr = vaultContDetail.BefundergebnisClr,
                        scont_unit = vaultContDetail.Einheit,
                        scont_reflow = vaultContDetail.NormVon,
                        scont_refhigh = vaultContDetail.NormBis,
                        scont_text = vaultContDetail.USText,
                        scont_interpretation = vaultContDetail.Interpretation
                    };
                    // isDone takes precedence. When it is set, true means reported and false means
                    // unreported. Only when isDone is null does Aktiv get a say, and then only Aktiv
                    // == false sets hidden. Otherwise scont_status keeps its default.
                    if (vaultContDetail.isDone != null)
                    {
                        if (vaultContDetail.isDone == true)
                        {
                            jsonContDetail.scont_status = JSON_enums.parameterStatus.reported;
                        }
                        else
                        {
                            jsonContDetail.scont_status = JSON_enums.parameterStatus.unreported;
                        }
                    }
                    else
                    {
                        if (vaultContDetail.Aktiv == false)
                        {
                            jsonContDetail.scont_status = JSON_enums.parameterStatus.hidden;
                        }
                    }


                    // An origin object is created for every row but attached only when OriginKrzl
                    // is non-empty; otherwise scont_origin stays unset. A null OriginKrzl makes
                    // Equals throw, and the catch turns that into a null result for the whole
                    // list.
                    JSON_snglcontOrigin jsonContOrg = new JSON_snglcontOrigin();
                    if (!vaultContDetail.OriginKrzl.Equals(""))
                    {
                        jsonContOrg.scontOrigin_originShort = vaultContDetail.OriginKrzl;
                        jsonContOrg.scontOrigin_originName = vaultContDetail.Origin;

                        if (!vaultContDetail.OriginKrzl.Equals(""))
                        {
                            // The nested origin repeats MasterProfilBefTitel as both its short and
                            // long name. This gives a two-level chain: the row's own origin, then
                            // its master profile title.
                            JSON_snglcontOrigin jsonContOrgOrg = new JSON_snglcontOrigin
                            {
                                scontOrigin_originShort = vaultContDetail.MasterProfilBefTitel,
                                scontOrigin_originName = vaultContDetail.MasterProfilBefTitel
                            };

                            jsonContOrg.scontOrigin_Origin = jsonContOrgOrg;
                        }

                        jsonContDetail.scont_origin = jsonContOrg;
                    }

                    singleContentDetail.Add(jsonContDetail);
                }
            }
            catch (Exception e)
            {
                // Message, stack trace and inner exception are written to the console only.
                // Nothing is rethrown, so the caller sees just the null return.
                Console.WriteLine($"Error: {e.Message}" + Environment.NewLine +
                    $"{e.StackTrace}" + Environment.NewLine +
                    $"{e.InnerException}");

                return null;
            }

            return singleContentDetail;
        }

        /// <summary>
        /// Builds an integrated-security connection to sqlserverdata and the fixed database name.
        /// Login uses the process's Windows identity, and the string contains no user name or
        /// password. EF Core calls this once per instance, on first use.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            var connectionStringBuilder = new SqlConnectionStringBuilder();
            // Assigning the combined string makes SqlConnectionStringBuilder parse it. A malformed
            // keyword therefore fails here with an ArgumentException, before UseSqlServer is
            // reached.
            connectionStringBuilder.ConnectionString = "Data Source=" + sqlserverdata + ";" +
                "Database=" + sqldbname + ";Trusted_Connection=True;" +
                "Persist Security Info=False;" +
                "Integrated Security=sspi";

            optionsBuilder.UseSqlServer(connectionStringBuilder.ConnectionString);


            // Detailed errors make EF Core say which property failed when a value returned by the
            // functions can't be materialized into an entity, at some cost in speed.
            optionsBuilder.EnableDetailedErrors(true);
        }

        /// <summary>
        /// Registers the three row types and their per-property settings. FromSqlRaw needs each
        /// function's result set to contain a column for every mapped property of the entity.
        /// Adding a property to one of these types therefore means the matching function must
        /// return that column too.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Keyless types need no primary key, and the function results have none. EF Core can
            // only query such types and never inserts, updates or tracks them.
            modelBuilder.Entity<VAULTNonMedical_headData>().HasNoKey();
            modelBuilder.Entity<VAULTNonMedical_prbData>().HasNoKey();
            modelBuilder.Entity<VAULTNonMedical_contentData>().HasNoKey();

            //VAULTNonMedical_HEAD_DETAIL
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.AuftragsID).HasDefaultValue("");
            // Each lambda must name an existing property of VAULTNonMedical_headData, so renaming
            // a property there breaks the build here. HasDefaultValue sets a database-side default
            // in the model; it does not rewrite the values a function returns.
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Art).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KDKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KundeName).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KundeAddr).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KundePLZ).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KundeOrt).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KundeTour).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KundePLZORTTour).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KundeAnrede).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KundeLand).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.KundeLandFull).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.StatKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.StationNameLTR).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.StationName).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Telefon).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.FaxNr).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Mail).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Patient).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.PatientGeschl).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.AuftragT).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.DiagnoseT).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.TherapieT).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.PatID).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GeschlKompl).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.AKZ).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.AufBezeichnung).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Probennummern).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.EntnahmeorteStellen).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Probenarten).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ProbenartenSngl).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Probennehmer).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Probenahmen).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ProbenahmenDate).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Probeneingaenge).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ProbeneingaengeDate).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Untersuchungszeit).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.UntersuchungszeitDate).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Bemerkungen).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Beurteilungen).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Verteiler).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.VerteilerLM).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Entnahmeorte).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.EntnahmeStellen).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ProbeMaterial).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MultiProbe).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MultiEntnahmeStelle).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MultiEntnahmeOrt).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ProbNahmTechn).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MultiEntnTechn).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Visitors).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Weather).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADNameFull).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADNameFullRTL).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADName).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADFirstName).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADAnrede).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADTitel).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADTel).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADFax).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ADMail).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.UsrSign).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWData).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWDataEN).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWData2).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWData2LM).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWData2LMEN).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWData3).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWData4).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWData4EN).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWData5).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.GWOrigins).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.LMEntnahme).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.LeadLabPrint).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.UsrSignImg).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.EntnAnzahlen).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.EinlZustand).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.EingTemp).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.Verpackung).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ProbMenge).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.SensorikDIN).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ProbNahmeStr).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MaxProbBezeichnung).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MaxProbArten).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MaxEntnahmeOrt).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MaxEntnahmeStelle).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MaxProbNahmTechnik).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.ShortAddress).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.WrittenAtCity).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.AWEntnahme).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.MultiMatData).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.DakksSatz1).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.DakksSatz2).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.DakksSatz1En).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.DakksSatz2En).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.PBStatus).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_headData>().Property(b => b.PBStatusText).HasDefaultValue("");

            //VAULTNonMedical_PRB_DETAIL
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.PrbID).HasDefaultValue("");
            // Sample-row properties read from GetAufProbBef. getJSONSampleDetail reads only part
            // of them, but each one still has to come back as a column.
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.PrbIndx).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.AltAufIndex).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.Material).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.MaterialLang).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.ProbInfos).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.Menge).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.Zustand).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.Sammelmenge).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.AufID).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.Entnahmestelle).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.EntnahmestelleExt).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.Entnahmeort).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.EntnahmeortExt).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.Temp).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.TempMin).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.TempMax).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.Hinweis).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.ProbNehmer).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.ProbNehmTechnik).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.ProbNehmTechSEBAM).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.ProbenZusatz).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.ProbNahmeDat).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.ProbNahmeDatKurz).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.ProbNahmeZeit).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.Bewertung).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.AWEntnahme).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.LMContent).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.SP_Aussehen).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.SP_Geruch).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.SP_Geschmack).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.SP_Textur).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.SP_Verpackung).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_prbData>().Property(b => b.SP_Methode).HasDefaultValue("");

            // Result-row properties for GetAufInhaltBef. Several of them, such as OriginKrzl,
            // MasterProfilBefTitel and Befundergebnis, feed getJSONContentDetail directly.
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.AuftragsID).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Material).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.MaterialClr).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbeErg).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USEbene).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USVersion).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ExtUSKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Kurztext).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Texte).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Ergebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Einheit).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Interpretation).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.AbbrTyp).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.AStatus).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.NormVon).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.NormBis).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.NormText).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.NormCont).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.OriginKrzl).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Origin).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Rohergebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Befundergebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.BefundergebnisClr).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USDruBezeichnung).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USMethode).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USRefQuelle).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USRefQuelleExt).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.StdErgebnis).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProfilBefTitel).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.MasterProfilBefTitel).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.MaterialLang).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbInfos).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Menge).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Zustand).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Sammelmenge).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.AufID).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Entnahmestelle).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Entnahmeort).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Temp).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.TempMin).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.TempMax).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Hinweis).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbNehmer).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbNehmTechnik).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbNehmTechSEBAM).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbenZusatz).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbNahme).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbNahmeDat).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbNahmeDatKurz).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ProbNahmeZeit).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Grenzwert).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.GrenzwertALL).HasDefaultValue("");


            // More result-row properties. Like the rest, each needs a column of the same name in
            // the function's result set.
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USText).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.GesHeader).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.NormTextL).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.VorbehSEBAM).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.BG).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.VerArbFaktor).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.GrenzWertOriginal).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USVersand).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USVersandEN).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USAkkr).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.USAkkrEN).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ENUSDruBezeichnung).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ENProfilBefTitel).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.ENMasterProfilBefTitel).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.OriginEbene).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.OriginShort).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.UntersuchungIntern).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Prüfbereich).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Fachbereich).HasDefaultValue("");
            modelBuilder.Entity<VAULTNonMedical_contentData>().Property(b => b.Arbeitsplatz).HasDefaultValue("");

        }
    }
}
