/*
 * Stamps watermark text onto the pages of a PDF copy kept in Constants.COPY_FILES. Both
 * AddWatermarkText overloads read the source with a PdfReader and pass it through a PdfStamper
 * into a new file. On each page they set opacity, colour and font, draw optional user text, and
 * then draw the watermark at a fixed point, a named position or as tiled multiline text. The first
 * overload writes into a per-recipient folder under SUB_DIRECTORY_NAME and returns that path; the
 * second writes a Watermark-prefixed file beside the source, tiles sample text for multiline and
 * opens the result. The fields pdfGState, rectangle, currentY and offset are overwritten as
 * scratch state on every call.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace TunaWatermarkOutlookAddIn2007
{
    /// <summary>
    /// Every setting reaches the methods through parameters whose names hide the matching fields,
    /// so assigning fileName, GET_IN_FOREGROUND or the other option fields beforehand has no effect
    /// on the output.
    /// </summary>
    public class Watermark
    {
        // public variables

        public int fileId;

        public string fileName;

        public string filePath;

        public BaseFont waterMarkFont;

        public float waterMarkFontSize;

        public iTextSharp.text.Color waterMarkFontColor;

        public float waterMarkFontOpacity;

        public float waterMarkRotation;

        public Rectangle rectangle;

        public PdfGState pdfGState;

        // Watermark options
        public bool name;
        public bool emailId;
        public bool companyName;

        public string watermarkText;

        public string watermarkPosition;

        public bool GET_IN_FOREGROUND;

        public float currentY;

        public float offset;

        // Specific position
        public bool specificPosition;
        public float xPosition; // Watermark position
        public float yPosition;

        // User text
        public string userText;
        public float xTextPosition; // Watermark position
        public float yTextPosition;

        // Add the watermark only on the first page
        public bool GET_ON_FIRSTPAGE;

        /// <summary>
        /// Output goes to SUB_DIRECTORY_NAME\&lt;countRecipients&gt;\&lt;fileName&gt;, so recipient
        /// 2 and a.pdf give C:\TunaWatermark\WatermarkTemp\2\a.pdf; that folder must already exist
        /// because FileMode.Create makes the file but not its directory, and it overwrites any
        /// existing file there.
        /// </summary>
        public string AddWatermarkText(int countAttachments, int countRecipients, string fileName, bool GET_ON_FIRSTPAGE, bool GET_IN_FOREGROUND, string watermarkText, BaseFont waterMarkFont, float waterMarkFontSize, iTextSharp.text.Color waterMarkFontColor, float waterMarkFontOpacity, float waterMarkRotation, string watermarkPosition, bool specificPosition, float xPosition, float yPosition, string userText, float xTextPosition, float yTextPosition)
        {
            // The using declarations release the file handles when anything below throws.
            using PdfReader pdfReader = new PdfReader(Constants.COPY_FILES + Constants.SEPARATOR + fileName);
            using FileStream fileStream = new FileStream(Constants.SUB_DIRECTORY_NAME + Constants.SEPARATOR + countRecipients.ToString() + Constants.SEPARATOR + fileName, FileMode.Create);
            // Read before the stamper is created; page numbers in iTextSharp start at 1, so the
            // loop runs from 1 up to this count.
            int numberOfPages = pdfReader.NumberOfPages;
            PdfStamper pdfStamper = new PdfStamper(pdfReader, fileStream);

            // Opacity of the watermark text
            pdfGState = new PdfGState();
            // PDF opacity runs from 0 (invisible) to 1 (opaque), and the same value applies to
            // both filled and stroked text.
            pdfGState.FillOpacity = waterMarkFontOpacity;
            pdfGState.StrokeOpacity = waterMarkFontOpacity;

            // Clamping the count to 1 stamps only the first page and leaves the rest of the copy
            // unchanged.
            if (GET_ON_FIRSTPAGE)
            {
                numberOfPages = 1;
            }

            // Page size is read again for each page with its rotation applied, so rotated or
            // mixed-size pages each get positions from their own visible width and height.
            for (int page = 1; page <= numberOfPages; page++)
            {
                // Find out the width and height of this page
                rectangle = pdfReader.GetPageSizeWithRotation(page);

                PdfContentByte pdfContentByte;

                // Over content is drawn after the page's own content, so the text covers it; under
                // content is drawn first, so images or fills on the page can hide the watermark.
                if (GET_IN_FOREGROUND)
                {
                    pdfContentByte = pdfStamper.GetOverContent(page);
                }
                else
                {
                    pdfContentByte = pdfStamper.GetUnderContent(page);
                }

                // SaveState and the RestoreState at the end fence off the opacity, colour and
                // font, so they do not carry over onto the page's original content or onto later
                // layers.
                pdfContentByte.SaveState();
                pdfContentByte.SetGState(pdfGState);
                pdfContentByte.SetColorFill(waterMarkFontColor);
                pdfContentByte.BeginText();
                pdfContentByte.SetFontAndSize(waterMarkFont, waterMarkFontSize);

                // userText must not be null. Blank or whitespace-only text is skipped; any other
                // text is drawn left-aligned at its own coordinates with the same font, colour and
                // rotation as the watermark.
                if (userText.Trim() != "")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, userText, xTextPosition, yTextPosition, waterMarkRotation);
                }

                // Add information after specific watermark position
                if (specificPosition)
                {
                    // A specific position overrides watermarkPosition entirely; an unrecognised
                    // position string with no specific position draws only the user text.
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermarkText, xPosition, yPosition, waterMarkRotation);
                }

                else if (watermarkPosition == "Multiline")
                {
                    // Tiling starts half of 40 font sizes above the page top and works downward;
                    // size 10 gives height + 200.
                    currentY = rectangle.Height + (waterMarkFontSize * 40 / 2);

                    // Joins eight copies of the text into each tiled line without changing
                    // watermarkText.
                    string multilineText = watermarkText + watermarkText + watermarkText + watermarkText + watermarkText + watermarkText + watermarkText + watermarkText;

                    for (int marginMultiline = 0; marginMultiline < 165; marginMultiline++)
                    {
                        if (marginMultiline > 0)
                        {
                            // Lines are spaced 1.25 times the font size: with size 10, line i sits
                            // 12.5 × i below currentY, so the 165th line (i = 164) is 2050 points
                            // down.
                            offset = (marginMultiline * waterMarkFontSize) + ((waterMarkFontSize / 4) * marginMultiline);
                        }

                        else
                        {
                            offset = 0;
                        }
                        // Each line starts at x = 0, is left-aligned and is rotated about that
                        // starting point.
                        pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, multilineText, 0, currentY - offset, waterMarkRotation);
                    }
                }

                else if (watermarkPosition == "Top Left")
                {
                    // The baseline sits font size plus MARGIN below the top, so the glyphs stay
                    // MARGIN points from the top edge.
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermarkText, Constants.MARGIN, rectangle.Height - (waterMarkFontSize + Constants.MARGIN), waterMarkRotation);
                }

                else if (watermarkPosition == "Top Center")
                {
                    // Centre alignment puts the middle of the text at half the page width.
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, watermarkText, rectangle.Width / 2, rectangle.Height - (waterMarkFontSize + Constants.MARGIN), waterMarkRotation);
                }

                else if (watermarkPosition == "Top Right")
                {
                    // Right alignment ends the text MARGIN points from the right edge.
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, watermarkText, rectangle.Width - Constants.MARGIN, rectangle.Height - (waterMarkFontSize + Constants.MARGIN), waterMarkRotation);
                }

                else if (watermarkPosition == "Middle Left")
                {
                    // Middle rows put the baseline at half the page height.
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermarkText, Constants.MARGIN, rectangle.Height / 2, waterMarkRotation);
                }

                else if (watermarkPosition == "Middle Center")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, watermarkText, rectangle.Width / 2, rectangle.Height / 2, waterMarkRotation);
                }

                else if (watermarkPosition == "Middle Right")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, watermarkText, rectangle.Width - Constants.MARGIN, rectangle.Height / 2, waterMarkRotation);
                }

                else if (watermarkPosition == "Bottom Left")
                {
                    // Bottom rows put the baseline MARGIN points above the bottom edge.
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermarkText, Constants.MARGIN, Constants.MARGIN, waterMarkRotation);
                }

                else if (watermarkPosition == "Bottom Center")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, watermarkText, rectangle.Width / 2, Constants.MARGIN, waterMarkRotation);
                }

                else if (watermarkPosition == "Bottom Right")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, watermarkText, rectangle.Width - Constants.MARGIN, Constants.MARGIN, waterMarkRotation);
                }

                pdfContentByte.EndText();
                pdfContentByte.RestoreState();
            }

            // The stamper writes the finished PDF into fileStream when it closes, so it must close
            // before the reader and the stream; the output file is incomplete until then.
            pdfStamper.Close();
            pdfReader.Close();
            fileStream.Close();

            // Rebuilds the same path the FileStream wrote to, so the caller gets the location of
            // the stamped copy.
            return Constants.SUB_DIRECTORY_NAME + Constants.SEPARATOR + countRecipients.ToString() + Constants.SEPARATOR + fileName;
        }

        /// <summary>
        /// Preview variant that writes C:\TunaWatermark\File Copies\Watermark&lt;fileName&gt;, so
        /// a.pdf becomes Watermarka.pdf beside its source and the reader never reads the file being
        /// written; it then opens the result and returns nothing.
        /// </summary>
        public void AddWatermarkText(int fileId, string fileName, bool GET_ON_FIRSTPAGE, bool GET_IN_FOREGROUND, string watermarkText, BaseFont waterMarkFont, float waterMarkFontSize, iTextSharp.text.Color waterMarkFontColor, float waterMarkFontOpacity, float waterMarkRotation, string watermarkPosition, bool specificPosition, float xPosition, float yPosition, string userText, float xTextPosition, float yTextPosition)
        {
            PdfContentByte pdfContentByte;
            using PdfReader pdfReader = new PdfReader(Constants.COPY_FILES + Constants.SEPARATOR + fileName);
            using FileStream fileStream = new FileStream(Constants.COPY_FILES + Constants.SEPARATOR + Constants.TEMP_FILE_NAME + fileName, FileMode.Create);
            int numberOfPages = pdfReader.NumberOfPages;
            PdfStamper pdfStamper = new PdfStamper(pdfReader, fileStream);

            // Opacity of the watermark text
            pdfGState = new PdfGState();
            pdfGState.FillOpacity = waterMarkFontOpacity;
            pdfGState.StrokeOpacity = waterMarkFontOpacity;

            if (GET_ON_FIRSTPAGE)
            {
                numberOfPages = 1;
            }

            for (int page = 1; page <= numberOfPages; page++)
            {
                // Find out the width and height of this page
                rectangle = pdfReader.GetPageSizeWithRotation(page);

                if (GET_IN_FOREGROUND)
                {
                    pdfContentByte = pdfStamper.GetOverContent(page);
                }
                else
                {
                    pdfContentByte = pdfStamper.GetUnderContent(page);
                }

                pdfContentByte.SaveState();
                pdfContentByte.SetGState(pdfGState);
                pdfContentByte.SetColorFill(waterMarkFontColor);
                pdfContentByte.BeginText();
                pdfContentByte.SetFontAndSize(waterMarkFont, waterMarkFontSize);

                // Default user text
                if (userText.Trim() != Constants.NULL_STRING)
                {
                    // Uses the same blank check as the first overload, comparing against
                    // NULL_STRING.
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, userText, xTextPosition, yTextPosition, waterMarkRotation);
                }

                // Specific positioning for watermark
                if (specificPosition)
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermarkText, xPosition, yPosition, waterMarkRotation);
                }

                else if (watermarkPosition == "Multiline")
                {
                    currentY = rectangle.Height + (waterMarkFontSize * 40 / 2);

                    // Multiline preview tiles eight copies of DUMMY_CONTENT instead of the given
                    // text, replacing watermarkText for this page and every later page of this
                    // call.
                    watermarkText = Constants.DUMMY_CONTENT + Constants.DUMMY_CONTENT + Constants.DUMMY_CONTENT + Constants.DUMMY_CONTENT + Constants.DUMMY_CONTENT + Constants.DUMMY_CONTENT + Constants.DUMMY_CONTENT + Constants.DUMMY_CONTENT;

                    // Uses the same 165 lines at 1.25 × font size spacing as the first overload.
                    for (int marginMultiline = 0; marginMultiline < 165; marginMultiline++)
                    {
                        if (marginMultiline > 0)
                        {
                            offset = (marginMultiline * waterMarkFontSize) + ((waterMarkFontSize / 4) * marginMultiline);
                        }

                        else
                        {
                            offset = 0;
                        }

                        pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermarkText, 0, currentY - offset, waterMarkRotation);
                    }
                }

                else if (watermarkPosition == "Top Left")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermarkText, Constants.MARGIN, rectangle.Height - (waterMarkFontSize + Constants.MARGIN), waterMarkRotation);
                }

                else if (watermarkPosition == "Top Center")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, watermarkText, rectangle.Width / 2, rectangle.Height - (waterMarkFontSize + Constants.MARGIN), waterMarkRotation);
                }

                else if (watermarkPosition == "Top Right")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, watermarkText, rectangle.Width - Constants.MARGIN, rectangle.Height - (waterMarkFontSize + Constants.MARGIN), waterMarkRotation);
                }

                else if (watermarkPosition == "Middle Left")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermarkText, Constants.MARGIN, rectangle.Height / 2, waterMarkRotation);
                }

                else if (watermarkPosition == "Middle Center")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, watermarkText, rectangle.Width / 2, rectangle.Height / 2, waterMarkRotation);
                }

                else if (watermarkPosition == "Middle Right")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, watermarkText, rectangle.Width - Constants.MARGIN, rectangle.Height / 2, waterMarkRotation);
                }

                else if (watermarkPosition == "Bottom Left")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermarkText, Constants.MARGIN, Constants.MARGIN, waterMarkRotation);
                }

                else if (watermarkPosition == "Bottom Center")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, watermarkText, rectangle.Width / 2, Constants.MARGIN, waterMarkRotation);
                }

                else if (watermarkPosition == "Bottom Right")
                {
                    pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, watermarkText, rectangle.Width - Constants.MARGIN, Constants.MARGIN, waterMarkRotation);
                }

                pdfContentByte.EndText();
                pdfContentByte.RestoreState();
            }

            pdfStamper.Close();
            pdfReader.Close();
            fileStream.Close();

            // Hands the finished file to Process.Start to open it; this runs only after the
            // stamper has closed and the file is complete.
            System.Diagnostics.Process.Start(Constants.COPY_FILES + Constants.SEPARATOR + Constants.TEMP_FILE_NAME + fileName);
        }
    }
}
