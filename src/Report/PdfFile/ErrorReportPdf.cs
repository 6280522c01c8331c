using System;
using System.Collections.Generic;
using System.IO;

using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

using TELDAFEN.CarDiagnosticCenter.Properties;

namespace TELDAFEN.CarDiagnosticCenter.Report.PdfFile
{
    /// <summary>
    /// Writes the error report (workshop, car, DTCs, freeze frame) as a PDF file.
    /// </summary>
    internal class ErrorReportPdf
    {
        private const double Margin = 50;
        private const double LineHeight = 14;

        /// <summary>Stored DTCs: code and description.</summary>
        public readonly List<string[]> StoredErrors = new List<string[]>();

        /// <summary>Pending DTCs: code and description.</summary>
        public readonly List<string[]> PendingErrors = new List<string[]>();

        /// <summary>Freeze frame rows: PID, sensor, value, unit.</summary>
        public readonly List<string[]> FreezeFrame = new List<string[]>();

        /// <summary>The DTC that stored the freeze frame and its description (or the no-data text).</summary>
        public string FreezeFrameDtc = string.Empty;

        private PdfDocument document;
        private XGraphics graphics;
        private double y;
        private readonly XFont fontTitle = new XFont("Arial", 16, XFontStyleEx.Bold);
        private readonly XFont fontBold = new XFont("Arial", 10, XFontStyleEx.Bold);
        private readonly XFont fontNormal = new XFont("Arial", 10, XFontStyleEx.Regular);

        static ErrorReportPdf()
        {
            // PDFsharp looks for no system fonts by itself: on Windows it is told to take the
            // Windows fonts, elsewhere a TrueType font from /usr/share/fonts.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                GlobalFontSettings.FontResolver = new UnixFontResolver();
            }
            else
            {
                GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            }
        }

        /// <summary>
        /// Writes the report with the workshop address (Shop* settings), the car data (Car*
        /// settings), the DTCs and the freeze frame to the file.
        /// </summary>
        public void Save(string fileName)
        {
            using (document = new PdfDocument())
            {
                document.Info.Title = Resources.MENUAction_ErrDiag_Report;
                NewPage();
                graphics.DrawString(Resources.MENUAction_ErrDiag_Report, fontTitle, XBrushes.Black, Margin, y);
                graphics.DrawString(DateTime.Now.ToString(), fontNormal, XBrushes.Black,
                                    new XRect(Margin, y - 12, graphics.PageSize.Width - 2 * Margin, LineHeight), XStringFormats.TopRight);
                y += 2 * LineHeight;

                Section(Resources.RESConfig_TabGarageAddress);
                Row(new[] { Resources.RESConfig_Company, Settings.Default.ShopCompany }, 150);
                Row(new[] { Resources.RESConfig_Street, Settings.Default.ShopStreet }, 150);
                Row(new[] { Resources.RESConfig_Location, Settings.Default.ShopLocation }, 150);
                Row(new[] { Resources.RESConfig_Phone, Settings.Default.ShopPhone }, 150);
                Row(new[] { Resources.RESConfig_Fax, Settings.Default.ShopFax }, 150);
                Row(new[] { Resources.RESConfig_Checker, Settings.Default.ShopInspector }, 150);

                Section(Resources.RESFrameCarInformations);
                Row(new[] { Resources.RESCarConfig_Plate, Settings.Default.CarPlate }, 150);
                Row(new[] { Resources.RESCarConfig_Manufacture, Settings.Default.CarManufacture }, 150);
                Row(new[] { Resources.RESCarConfig_Type, Settings.Default.CarTyp }, 150);
                Row(new[] { Resources.RESCarConfig_Ident, Settings.Default.CarIdent }, 150);
                Row(new[] { Resources.RESCarConfig_KM, Settings.Default.CarKM }, 150);

                Table(Resources.RESTitleStoredErrors, new[] { Resources.REScolDTC, Resources.REScolDescriptionCol }, StoredErrors, 70);
                Table(Resources.RESTitlePendingErrors, new[] { Resources.REScolDTC, Resources.REScolDescriptionCol }, PendingErrors, 70);

                Section(Resources.RESTitleFreezeFrame);
                Row(new[] { FreezeFrameDtc }, 0);
                Table(null, new[] { Resources.REScolSensorColPID, Resources.REScolSensorColText, Resources.REScolSensorColValue, string.Empty },
                      FreezeFrame, 40, 250, 330);

                graphics.Dispose();
                document.Save(fileName);
            }
        }

        private void NewPage()
        {
            if (graphics != null)
            {
                graphics.Dispose();
            }
            graphics = XGraphics.FromPdfPage(document.AddPage());
            y = Margin;
        }

        private void Section(string title)
        {
            y += LineHeight / 2;
            if (y > graphics.PageSize.Height - Margin - 3 * LineHeight)
            {
                NewPage();
            }
            graphics.DrawString(title, fontBold, XBrushes.Black, Margin, y);
            graphics.DrawLine(XPens.Black, Margin, y + 3, graphics.PageSize.Width - Margin, y + 3);
            y += LineHeight + 3;
        }

        /// <summary>One line; column i starts at the i-th tab (the first at the margin).</summary>
        private void Row(string[] cells, params double[] tabs)
        {
            if (y > graphics.PageSize.Height - Margin)
            {
                NewPage();
            }
            for (int i = 0; i < cells.Length; i++)
            {
                graphics.DrawString(cells[i] ?? string.Empty, fontNormal, XBrushes.Black, Margin + (i == 0 ? 0 : tabs[i - 1]), y);
            }
            y += LineHeight;
        }

        private void Table(string title, string[] header, List<string[]> rows, params double[] tabs)
        {
            if (title != null)
            {
                Section(title);
            }
            for (int i = 0; i < header.Length; i++)
            {
                graphics.DrawString(header[i], fontBold, XBrushes.Black, Margin + (i == 0 ? 0 : tabs[i - 1]), y);
            }
            y += LineHeight;
            foreach (string[] row in rows)
            {
                Row(row, tabs);
            }
        }

        /// <summary>
        /// Gives PDFsharp the DejaVu Sans font files (Debian package fonts-dejavu-core) for every
        /// family the report asks for.
        /// </summary>
        private class UnixFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans");
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes(Directory.GetFiles("/usr/share/fonts", faceName + ".ttf", SearchOption.AllDirectories)[0]);
            }
        }
    }
}
