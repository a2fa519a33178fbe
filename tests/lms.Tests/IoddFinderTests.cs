/*
 * Checks IODDFinderApiFunction against the service provided by the IoddFinderService fixture:
 * identity lookups, pattern and text searches, icons and archive downloads. SearchDriversAsync
 * returns nothing directly, so Raised subscribes to FentavoEventHandler.OnIoddResponse, starts the
 * search and waits for the list it raises. Failure paths point IoddFinderService.Setting at an
 * unreachable URL or pass unknown or null data, then listen on
 * ObrevexSharedCommonExceptionEvent.OnNewException for the reported exception. Settings and
 * handlers are restored in finally blocks, so later tests see the normal service and no leftover
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using obrevex.protocol;
using obrevex.shared;
using obrevex.shared.exception;
using Xunit;

namespace lms.Tests
{
    /// <summary>
    /// IClassFixture creates one IoddFinderService for every test here. The tests reach it through
    /// its static Setting, which holds the service URL that the API calls.
    /// </summary>
    public class IoddFinderTests : IClassFixture<IoddFinderService>
    {
        /// <summary>
        /// Holds the expected icon that IconOfAVariantAndUnknownVariantThrows compares against.
        /// </summary>
        private static readonly string Folder = Path.Combine(Paths.Repo, "stubs", "devices", "ExampleVendor");

        /// <summary>Runs an async-void search and returns the list it raises through OnIoddResponse (null if none).</summary>
        private static List<IODDFinderObject> Raised(Action search)
        {
            // Stays null when no list is raised before the wait ends, which is how callers see
            // that none came.
            List<IODDFinderObject> result = null;
            var done = new ManualResetEventSlim();
            // The raised list arrives as the sender, and setting done releases the wait below.
            FentavoEventHandler.OnIoddWebResponseEvent handler = (s, e) => { result = (List<IODDFinderObject>)s; done.Set(); };
            FentavoEventHandler.OnIoddResponse += handler;
            // Wait gives up after ten seconds and its false result is ignored, which leaves result
            // null. Detaching in finally restores the static event even if search throws.
            try { search(); done.Wait(10000); }
            finally { FentavoEventHandler.OnIoddResponse -= handler; }
            return result;
        }

        [Fact]
        public void SearchIoddOnlineMatchesTheIdentityAndGivesEmptyOrNull()
        {
            var api = new IODDFinderApiFunction();
            // Single fails unless device id 4711, vendor id 1999, product id and IODD version pick
            // exactly one variant.
            var one = api.SearchIoddOnline("4711", "1999", "EXD-100", "1.1").Single();
            Assert.Equal("ExampleVendor", one.vendorName);
            Assert.Equal("Example Distance Sensor 100", one.productName);
            Assert.True(one.ioddId > 0 && one.productVariantId > 0);
            // Device and vendor id alone match both variants. An unknown device id gives an empty
            // list, not null.
            Assert.Equal(2, api.SearchIoddOnline("4711", "1999").Count);
            Assert.Empty(api.SearchIoddOnline("4712", "1999"));
            // Null is kept for a failed request. The URL is swapped for an unreachable one and
            // restored in finally, so later tests reach the service again.
            string url = IoddFinderService.Setting;
            IoddFinderService.Setting = "http://127.0.0.1:1/api/";
            try { Assert.Null(api.SearchIoddOnline("4711", "1999")); }
            finally { IoddFinderService.Setting = url; }
        }

        [Fact]
        public void SearchDriversByPatternOrIdsLetsThePatternWin()
        {
            var api = new IODDFinderApiFunction();
            // With only a pattern, the vendor id text finds both variants. The lower-case vendor
            // name also finds both although ids are passed too, so the pattern decides.
            Assert.Equal(2, Raised(() => api.SearchDriversAsync("1999", null, null, null)).Count);
            Assert.Equal(2, Raised(() => api.SearchDriversAsync("examplevendor", "1", "1")).Count);
            // With no pattern the ids are used. The product ids are sorted so the check does not
            // depend on result order.
            Assert.Equal(new[] { "EXD-100", "EXD-200" }, Raised(() => api.SearchDriversAsync(null, "4711", "1999")).Select(d => d.productId).OrderBy(p => p));
            // An empty pattern with a vendor id the service lacks yields an empty list.
            Assert.Empty(Raised(() => api.SearchDriversAsync("", "4711", "2000")));

            // An unreachable service is reported, not dropped.
            object reported = null;
            var done = new ManualResetEventSlim();
            ObrevexSharedCommonExceptionEvent.OnNewExceptionEvent handler = (s, e) => { reported = s; done.Set(); };
            string url = IoddFinderService.Setting;
            IoddFinderService.Setting = "http://127.0.0.1:1/api/";
            ObrevexSharedCommonExceptionEvent.OnNewException += handler;
            // The search is asynchronous, so the failure is awaited through OnNewException, whose
            // sender must be the exception.
            try { api.SearchDriversAsync("1999", null, null, null); done.Wait(10000); }
            finally { ObrevexSharedCommonExceptionEvent.OnNewException -= handler; IoddFinderService.Setting = url; }
            Assert.IsAssignableFrom<Exception>(reported);
        }

        [Fact]
        public void SearchDriversByTextJoinsProductVendorAndDeviceIdMatches()
        {
            var api = new IODDFinderApiFunction();
            // Text search joins product-name, vendor-name and device-id matches into four entries,
            // starting with the product-name match.
            var found = Raised(() => api.SearchDriversAsync("Example"));
            Assert.Equal(4, found.Count);
            Assert.Equal("Example Distance Sensor 100", found[0].productName);
            // A device id given as text finds the two variants of that device, and an unknown text
            // gives an empty list.
            Assert.Equal(2, Raised(() => api.SearchDriversAsync("4711")).Count);
            Assert.Empty(Raised(() => api.SearchDriversAsync("Nobody")));
        }

        [Fact]
        public void IconOfAVariantAndUnknownVariantThrows()
        {
            var api = new IODDFinderApiFunction();
            // The productVariantId found by the identity search, passed as text, selects the icon.
            var variant = api.SearchIoddOnline("4711", "1999", "EXD-200", "1.1").Single();
            // Only the sizes are compared, and both bitmaps are disposed.
            using (var icon = api.GetImageToDevice(variant.productVariantId.ToString()))
            using (var expected = new Bitmap(Path.Combine(Folder, "ExampleVendor-EXD200-icon.png")))
                Assert.Equal(expected.Size, icon.Size);
            // ThrowsAny accepts ArgumentException or any subclass of it for an unknown variant id.
            Assert.ThrowsAny<ArgumentException>(() => api.GetImageToDevice("999"));
        }

        [Fact]
        public void DownloadArchiveSavesFisierZipAndReportsAMissingDriver()
        {
            var api = new IODDFinderApiFunction();
            // A unique temporary folder keeps runs apart and is deleted at the end.
            string target = Path.Combine(Path.GetTempPath(), "lms-iodd-" + Guid.NewGuid());
            Directory.CreateDirectory(target);
            api.DownloadArchive(target, api.SearchIoddOnline("4711", "1999", "EXD-100", "1.1").Single());
            // DownloadArchive writes the archive as fisier.zip in the target folder, and the IODD
            // file must be among its entries.
            using (var zip = ZipFile.OpenRead(Path.Combine(target, "fisier.zip")))
                Assert.Contains("ExampleVendor-EXD100-20260101-IODD1.1.xml", zip.Entries.Select(e => e.Name));

            object reported = null;
            ObrevexSharedCommonExceptionEvent.OnNewExceptionEvent handler = (s, e) => reported = s;
            ObrevexSharedCommonExceptionEvent.OnNewException += handler;
            // A null driver is not thrown to the caller. It is reported as a
            // NullReferenceException before any folder is made.
            try { api.DownloadArchive(target + "-none", null); }
            finally { ObrevexSharedCommonExceptionEvent.OnNewException -= handler; }
            Assert.IsType<NullReferenceException>(reported);
            Assert.False(Directory.Exists(target + "-none"));

            // A driver the service does not know gives an error status: reported, and no archive written.
            File.Delete(Path.Combine(target, "fisier.zip"));
            // Clearing reported means a leftover exception from the null case cannot satisfy the
            // check below. The handler is attached again because it was detached above.
            reported = null;
            ObrevexSharedCommonExceptionEvent.OnNewException += handler;
            try { api.DownloadArchive(target, new IODDFinderObject { vendorId = 1999, ioddId = 999999 }); }
            finally { ObrevexSharedCommonExceptionEvent.OnNewException -= handler; }
            // The error status surfaces as an HttpRequestException.
            Assert.IsType<System.Net.Http.HttpRequestException>(reported);
            Assert.False(File.Exists(Path.Combine(target, "fisier.zip")));
            Directory.Delete(target, true);
        }
    }
}
