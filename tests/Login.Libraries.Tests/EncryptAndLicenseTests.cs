using System.IO;
using Login.Libraries.Encrypt;
using Login.Libraries.LicenseHandler;
using Login.Libraries.LicenseHandler.Enums;
using Xunit;

namespace Login.Libraries.Tests
{
    public class EncryptAndLicenseTests
    {
        [Fact]
        public void PasswordRoundTripsThroughTheTags()
        {
            string stored = EncryptHelper.EncryptPasswordWithTags("Secret#1");
            Assert.StartsWith(EncryptHelper.START_TAG, stored);
            Assert.EndsWith(EncryptHelper.END_TAG, stored);
            // The plain text must not appear inside the stored form.
            Assert.DoesNotContain("Secret", stored);
            Assert.Equal("Secret#1", EncryptHelper.DecryptPasswordWithTags(stored));
            // a value without tags is taken as the bare hex
            Assert.Equal("Secret#1", EncryptHelper.DecryptPasswordWithTags(EncryptHelper.EncryptPassword("Secret#1")));
            // Null passes through as null instead of being wrapped in tags.
            Assert.Null(EncryptHelper.EncryptPasswordWithTags(null));
        }

        [Fact]
        public void ALicenceFileThatCannotBeVerifiedIsInvalid()
        {
            // A random name keeps separate runs from reading each other's file.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lic");
            File.WriteAllLines(file, new[]
            {
                "JALDANIX Version: pro",
                "Licensed to: Tester",
                "Email: tester@example.com",
                "Key0000000000000000000000000000000000",
                "Company: Example",
                "Expiry date: 2099-01-01",
                "Issued: 2020-01-01",
                "Product update date: 2099-01-01",
                "Max users: 50",
                "Version number: 4",
            });
            var handler = new VSILicenseHandler(file);
            Assert.Equal(LicenseValid.InvalidData, handler.LicenseInformation.IsValid);
            // Version falls back to Express although the file says pro, while the name and the
            // user count are still read from it.
            Assert.Equal(JALDANIXVersion.Express, handler.LicenseInformation.Version);
            Assert.Equal("Tester", handler.LicenseInformation.LicensedTo);
            Assert.Equal(50, handler.LicenseInformation.MaxUsers);
        }

        [Fact]
        public void AMissingFileAndNoFileHaveTheirOwnStatus()
        {
            // A path that does not exist and no path at all are told apart: LicenseDoesntExist
            // versus NoLicenseSelected.
            var missing = new VSILicenseHandler(Path.Combine(Path.GetTempPath(), "absent.lic"));
            Assert.Equal(LicenseValid.LicenseDoesntExist, missing.LicenseInformation.IsValid);

            var none = new VSILicenseHandler();
            Assert.Equal(LicenseValid.NoLicenseSelected, none.LicenseInformation.IsValid);
            Assert.Equal(JALDANIXVersion.Express, none.LicenseInformation.Version);
        }
    }
}
