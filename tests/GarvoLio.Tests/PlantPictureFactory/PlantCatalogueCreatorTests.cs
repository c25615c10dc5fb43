using System.Globalization;
using PlantPictureFactory;
using PlantPictureFactory.OPD;
using Xunit;

namespace GarvoLio.Tests.PlantPictureFactory
{
    // Only what runs without WPF: the criteria read from the host's XML fragment and the OPD calls.
    public class PlantCatalogueCreatorTests
    {
        [Fact]
        public void ReadCriteria_TakesMembersByLocalName_InAnyOrder_WithInvariantNumbers()
        {
            CultureInfo saved = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                LabelingSearchRequest r = PlantCatalogueCreator.ReadCriteria(
                    "<c:Criteria xmlns:c='urn:host'><c:USDAZone>6.5</c:USDAZone><Name> maple </Name><PlantType>12</PlantType>"
                    + "<BloomColors>1,10</BloomColors><Exposure></Exposure><Shape>3</Shape></c:Criteria>");

                Assert.Equal("maple", r.Name);
                Assert.Equal(6.5, r.USDAZone);
                Assert.Equal(12, r.PlantType);
                Assert.Equal("1,10", r.BloomColors);
                Assert.Equal(0, r.Exposure);
                Assert.Null(r.FoliageColors);
            }
            finally
            {
                CultureInfo.CurrentCulture = saved;
            }
        }
    }
}
