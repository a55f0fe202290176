/*
 * Tests the licence check that runs at start-up, with no licence file or with a file that fails
 * verification. Each test queues the button clicks for the evaluation and install dialogs before
 * calling License.EvaluateLicense, whose dialogs block until answered. It then checks the result
 * and the order of dialogs answered. The licence file is deleted before and after every test, so
 * no test sees another's file.
 */
using System;
using System.IO;
using EltaRia.WindowsUI;
using Infralution.Licensing.Forms;
using Xunit;

namespace WindowsUI.Tests
{
    /// <summary>
    /// The licence gate of Main (License.EvaluateLicense), with the trial of this machine's user.
    /// The licence file is the one License.cs reads (its folder as Mono maps the path under
    /// MONO_IOMAP=all); each test sets it and removes it after.
    /// </summary>
    public class LicenseTests : IDisposable
    {
        private static readonly string LicenseFile =
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\EltaRia\EltaRia.lic";

        public LicenseTests()
        {
            // The folder is created first because File.Delete throws when the directory is
            // missing, but not when only the file is missing.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EltaRia"));
            File.Delete(LicenseFile);
        }

        public void Dispose()
        {
            File.Delete(LicenseFile);
        }

        [Fact]
        public void WithoutALicenceTheEvaluationShowsAndContinueStartsTheProgram()
        {
            // The clicks are queued before EvaluateLicense runs, since the dialog it shows blocks
            // until someone answers it.
            using (Dialogs dialogs = new Dialogs().Click<EvaluationDialog>("&Continue"))
            {
                Assert.Equal(EvaluationResult.Continue, License.EvaluateLicense());
                Assert.Equal(new[] { typeof(EvaluationDialog) }, dialogs.Answered);
            }
            // Continuing the evaluation still leaves the application unlicensed.
            Assert.False(License.IsApplicationLicensed());
        }

        [Fact]
        public void ALicenceFileThatDoesNotVerifyIsNoLicenceAndExitStopsTheProgram()
        {
            // Two base64 parts joined by a colon: the file exists, but the assertions expect it to
            // be treated as no licence.
            File.WriteAllText(LicenseFile, Convert.ToBase64String(new byte[] { 1, 2, 3 }) + ":" + Convert.ToBase64String(new byte[128]));

            using (Dialogs dialogs = new Dialogs().Click<EvaluationDialog>("E&xit"))
            {
                Assert.Equal(EvaluationResult.ExitApplication, License.EvaluateLicense());
                Assert.Equal(new[] { typeof(EvaluationDialog) }, dialogs.Answered);
            }
            Assert.False(License.IsApplicationLicensed());
        }

        [Fact]
        public void AnInstallThatInstallsNothingShowsTheEvaluationAgain()
        {
            // Cancelling the install form installs nothing, so the evaluation dialog appears again
            // and is answered a second time.
            using (Dialogs dialogs = new Dialogs()
                .Click<EvaluationDialog>("&Install License...")
                .Click<EncryptedLicenseInstallForm>("Cancel")
                .Click<EvaluationDialog>("E&xit"))
            {
                Assert.Equal(EvaluationResult.ExitApplication, License.EvaluateLicense());
                Assert.Equal(new[] { typeof(EvaluationDialog), typeof(EncryptedLicenseInstallForm), typeof(EvaluationDialog) },
                    dialogs.Answered);
            }
        }
    }
}
