using System;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using GlacialComponents.Controls;
using TELDAFEN.CarDiagnosticCenter.Obd2;

namespace TELDAFEN.CarDiagnosticCenter
{
    /// <summary>
    /// Test data: the readiness monitors.
    /// </summary>
    public partial class MainForm : KryptonForm
    {
        /// <summary>
        /// Reads the readiness monitors of the chosen ECU and fills the rows of both test lists
        /// (in the designer's order) with whether each test is supported and finished.
        /// </summary>
        private void ReadTestData()
        {
            TestDataReturn testData = this._obd2Interface.GenericMode.GetTestDataInformation(this.mEcuTarget);

            // Continuous tests
            SetTestDataRow(this.glContinousTests.Items[0], testData.mIsSupportedMisfire, testData.mIsCompleteMisfire);
            SetTestDataRow(this.glContinousTests.Items[1], testData.mIsSupportedFuelSystem, testData.mIsCompleteFuelSystem);
            SetTestDataRow(this.glContinousTests.Items[2], testData.mIsSupportedComprehensiceComponent, testData.mIsCompleteComprehensiceComponent);

            // Non-continuous tests
            SetTestDataRow(this.glSupportedTests.Items[0], testData.mIsSupportedCatalyst, testData.mIsCompleteCatalyst);
            SetTestDataRow(this.glSupportedTests.Items[1], testData.mIsSupportedHeatedCatalyst, testData.mIsCompleteHeatedCatalyst);
            SetTestDataRow(this.glSupportedTests.Items[2], testData.mIsSupportedEvaporativeSystem, testData.mIsCompleteEvaporativeSystem);
            SetTestDataRow(this.glSupportedTests.Items[3], testData.mIsSupportedSecondaryAirSystem, testData.mIsCompleteSecondaryAirSystem);
            SetTestDataRow(this.glSupportedTests.Items[4], testData.mIsSupportedACSystemRefrigerant, testData.mIsCompleteACSystemRefrigerant);
            SetTestDataRow(this.glSupportedTests.Items[5], testData.mIsSupportedOxygonSensor, testData.mIsCompleteOxygonSensor);
            SetTestDataRow(this.glSupportedTests.Items[6], testData.mIsSupportedOxygonSensorHeater, testData.mIsCompleteOxygonSensorHeater);
            SetTestDataRow(this.glSupportedTests.Items[7], testData.mIsSupportedERGSystem, testData.mIsCompleteERGSystem);
        }

        /// <summary>
        /// Column 1 says whether the test is supported, column 2 whether it has finished; the
        /// finished flag means nothing for a test that is not supported.
        /// </summary>
        private static void SetTestDataRow(GLItem item, bool supported, bool complete)
        {
            item.SubItems[1].Text = supported ? Properties.Resources.MSGyes : Properties.Resources.MSGno;
            item.SubItems[2].Text = !supported
                                        ? Properties.Resources.RESNotAvailable
                                        : (complete ? Properties.Resources.MSGyes : Properties.Resources.MSGno);
        }
    }
}
