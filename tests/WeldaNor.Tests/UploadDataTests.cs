/*
 * Checks that uploading one default provider record through UploadData fails with a plain
 * Exception whose message names Providers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WeldaNor.DTO;
using WeldaNor.ServiceV1;
using Xunit;

namespace WeldaNor.Tests
{
    public class UploadDataTests
    {
        [Fact]
        public async Task AFalseReplyBecomesTheErrorNamingTheRecordType()
        {
            using (var service = new UploadData())
            {
                // ThrowsAsync requires exactly Exception, so a derived exception type would fail
                // this test.
                var error = await Assert.ThrowsAsync<Exception>(() => service.UploadProviderAsync(Guid.NewGuid(), new List<ProviderDTO> { new ProviderDTO() }));
                Assert.Equal("Error uploading Providers!", error.Message);
            }
        }
    }
}
