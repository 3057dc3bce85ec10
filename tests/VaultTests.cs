/*
 * Constructs both VAULT readers against "localhost" without a server to check their entity models,
 * and checks that a null input gives null.
 */
using BOXRemodeler.Conversions;
using BOXRemodeler.Conversions.VAULTNonMedicalToJSON;
using System.Linq;
using Xunit;

namespace BOXTests
{
    public class VaultTests
    {
        [Fact]
        public void VaultContexts_BuildTheirModelsWithoutServer_QueriesNeedSqlServerThatTheseMachinesLack()
        {
            using VAULTToJSON_main vault = new VAULTToJSON_main("localhost", "L1", 3);
            using VAULTNonMedicalToJSON_main nonMedical = new VAULTNonMedicalToJSON_main("localhost", "L1", null);

            // The model is built without a database connection; the test expects seven entity
            // types here and three for the non-medical reader.
            Assert.Equal(7, vault.Model.GetEntityTypes().Count());
            Assert.Equal(3, nonMedical.Model.GetEntityTypes().Count());
            bool needsKumu = false;
            // A null input returns null, so no query is sent.
            Assert.Null(vault.getJSONContent(null, "", "", ref needsKumu));
            Assert.Null(nonMedical.getJSONContent(null, "", ""));
        }
    }
}
