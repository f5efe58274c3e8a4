using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using WeldaNor.DTO;
using WeldaNor.ServiceV1;
using Xunit;

namespace WeldaNor.Tests
{
    public class UploadDataTests
    {
        [Fact]
        public async Task RegistersReadsUploadsAndDeletesThroughTheStandIn()
        {
            StandIn.ResetUploadService();
            using (var service = new UploadData())
            {
                Assert.Equal("notfound", service.RegisterOffice(Guid.NewGuid(), "127.0.0.1", "pc", "p1"));
                Assert.Equal("success", service.RegisterOffice(StandIn.OfficeId, "127.0.0.1", "pc", "p1"));
                Assert.Equal("alreadyregistered", service.RegisterOffice(StandIn.OfficeId, "127.0.0.1", "pc", "p1"));

                var office = service.GetOfficeSettings(StandIn.OfficeId.ToString());
                Assert.True(office.IsRegistered);
                Assert.Equal("Maple Street Dental", service.GetClientSettings(office.ClientID).ClientName);

                await service.UploadProviderAsync(StandIn.OfficeId, new List<ProviderDTO> {
                    new ProviderDTO { PMID = "1", LastName = "Ames" }, new ProviderDTO { PMID = "2", LastName = "Bell", IsHygienist = true } });
                await service.UploadAppointmentAsync(StandIn.OfficeId, new List<AppointmentDTO> {
                    new AppointmentDTO { PMID = "10" }, new AppointmentDTO { PMID = "11" } });
                Assert.Equal(2, StandIn.Records("ProviderData").Count);
                Assert.Equal("Bell", (string)StandIn.Records("ProviderData")[1]["LastName"]);
                Assert.Equal(2, StandIn.Records("AppointmentData").Count);

                Assert.True(await service.DeleteProviderDataAsync(StandIn.OfficeId));
                Assert.True(await service.DeleteAppointmentDataAsync(office));
                Assert.Empty(StandIn.Records("ProviderData"));
                Assert.Empty(StandIn.Records("AppointmentData"));
            }
        }

        [Fact]
        public async Task AFalseReplyBecomesTheErrorNamingTheRecordType()
        {
            using (var service = new UploadData())
            {
                var error = await Assert.ThrowsAsync<Exception>(() => service.UploadProviderAsync(Guid.NewGuid(), new List<ProviderDTO> { new ProviderDTO() }));
                Assert.Equal("Error uploading Providers!", error.Message);
            }
        }

        [Fact]
        public void AnEmptyOfficeIdIsRefusedBeforeAnyCall()
        {
            using (var service = new UploadData())
            {
                Assert.Throws<ArgumentException>(() => service.GetOfficeSettings(""));
            }
        }
    }
}
