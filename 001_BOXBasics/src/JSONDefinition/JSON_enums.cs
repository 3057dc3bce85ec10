namespace BOXBasics.JSONDefinition {
    /// <summary>
    /// Container for the shared enums. Members without explicit values are numbered from 0 in
    /// order, so inserting or reordering members changes any stored numeric values.
    /// </summary>
    public class JSON_enums {
        /// <summary>
        /// possible rounting types
        /// </summary>
        public enum routingTypes {
            DIGITAL,        // digital routing
            FAX,            // fax routing
            PRINT,          // print routing
            STATPRINT,      // stat print
            TEL,            // call customer
            VIDATE,         // complete validation
            WEBVIEW,        // routing to web-view
            LABACCESS,      // give access to lab-report
            GWDIGITAL,      // only routing to the Messenger-Gateway-Service
            /// <summary>
            /// Routing is held here until the client itself starts it again.
            /// </summary>
            DIGITALHOLD,    // is activated by cleint - everything stopped before the client starts the routing againe
            NOTIFICATION,   // Notify one or more recipients via email
            rt_Unknown      // digital routing of a subtype the gateway doesn't know
        };
        /// <summary>
        /// No member is given an explicit value, so appending at the end is the only change that
        /// keeps existing numbers.
        /// </summary>
        public enum protocolTypes {
            CANCEL,
            INPUT,
            OUTPUT,
            STATUSCHANGE,
            TRANSFORM,
            VIEW,
            WITHDRAWN
        };
        public enum routingStates {
            created,
            ready,
            completed
        };

        /// <summary>
        /// possible job status
        /// </summary>
        public enum jobStatus {
            emptyReport,
            partialReport,
            fullReport,
            revisedReport,
            specialReport,
            preliminaryReport,
            Canceled,
            Rejected,
            Sending
        }


        /// <summary>
        /// job accounting type
        /// </summary>
        public enum jobAccountingType {
            GKVFA,  // gesetzlich Krankenversicherter - Facharzt
            GKVLG,  // gesetzlich Krankenversicherter - Laborgemeinschaft
            PKVFA,  // privat Krankenversicherter - Facharzt
            PKVLG,  // privat Krankenversicherter - Laborgemeinschaft
            Selektiv,   // Selektivvertrag
            IgeL,        // Individuelle Gesundheitsleistung
            ASV,          // ambulante spezialfachärztliche Versorgung
            GKVFApraev, // gesetzlich Krankenversicherter - Facharzt - präventiv
            GKVLGpraev, // gesetzlich Krankenversicherter - Laborgemeinschaft - präventiv
            Test,   // Test-Material
            BG,         // Privat Berufsgenossenschaft
            customer, // customer specific addons
            unknown // something not known by the system
        }

        /// <summary>
        /// possible lab types
        /// </summary>
        public enum jobLabType {
            ClinicalLaboratory,
            Microbiology,
            Cytology,
            Pathology,
            Hygiene,
            NonMedical,
            MedicalCheckup,
            toxical
        }

        /// <summary>
        /// possible urgency status for jobs
        /// </summary>
        public enum urgencyStatus {
            regular,
            urgent,
            emergency
        }

        public enum parameterStatus {
            unreported,
            reported,
            hidden,
            changed,
            canceled,
            originLine,
            sending
        }

        /// <summary>
        /// possible sex of person
        /// </summary>
        public enum sexEnum {
            M, // male
            W, // female
            D, // divers
            X, // indefinite
            U  // unknown
        };

        /// <summary>
        /// status of sample
        /// </summary>
        public enum sampleStatus {
            hemolytic,
            icteric,
            irregular,
            lipemic,
            regular
        }

        /// <summary>
        /// possible add-on demands
        /// </summary>
        public enum AddDemandTypes {
            demand,
            message
        }

        /// <summary>
        /// possible conversion states of non-medical samples
        /// </summary>
        public enum nonMedicalSampleStatus {
            noContent = 75,       // K - no content
            notStarted = 85,		// U - not started
		    inCheck = 80,		    // P - in check
		    inEdit = 73,		    // I - in editing process
		    partiallyDone = 84,	    // T - partially done
		    done = 70,			    // F - done
		    reported = 66,	        // B - report shared
            billed = 82,            // R - billed
        }

        /// <summary>
        /// possible types of non-medical samples
        /// </summary>
        public enum nonMedicalType {
            food,
            waters,
            swab,
            waistwater,
            solidStates,
            notproduced
        }
    }
}
