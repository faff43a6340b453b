/*
 * Exports the visible columns and rows of a DataGridView to a landscape A4 PDF, saved at a path
 * the user picks in a save dialog. Each column's width in the PDF follows its share of the grid's
 * total visible width.
 */
using System;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace Puerta.clase
{
    class clsPdf
    {
        public void DgvApdf(System.Windows.Forms.DataGridView dgv, string sFilePDF, String titulo)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();            
            if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            // The chosen name always gets .pdf appended, so entering informe writes informe.pdf.
            using (FileStream stream = new FileStream(sfd.FileName + ".pdf", FileMode.Create))
            {
                
                Document pdfDoc = new Document();
                pdfDoc.SetPageSize(PageSize.A4.Rotate());
                PdfWriter writer = PdfWriter.GetInstance(pdfDoc, stream);
                pdfDoc.Open();
                pdfDoc.Add(new iTextSharp.text.Paragraph(titulo, new Font(1, 16, 0)));
                
                // numero counts the visible columns and tamano sums their pixel widths; both feed
                // the table's column count and relative widths.
                int numero = 0;
                int tamano = 0;

                foreach (System.Windows.Forms.DataGridViewColumn col in dgv.Columns)
                {
                    if (col.Visible)
                    {
                        numero++;
                        tamano = tamano + col.Width;
                    }
                }


                PdfPTable table = new PdfPTable(numero);

                Font fontDataRow = new Font(1, 8, 0);

                table.DefaultCell.Padding = 10;
                table.WidthPercentage = 100;
                table.HorizontalAlignment = 0;
                table.DefaultCell.BorderWidth = 1;

                float[] medidaCols = new float[numero];
                float medida = 0;
                int i = 0;
                foreach (System.Windows.Forms.DataGridViewColumn col in dgv.Columns)
                {
                    if (col.Visible)
                    {
                        // Integer division happens before the float is stored. Widths 100, 200 and
                        // 300 give tamano 600 and shares 16, 33 and 50, which SetWidths treats as
                        // relative values.
                        medida = col.Width * 100 / tamano;
                        medidaCols[i] = medida;
                        i++;
                    }

                }

                table.SetWidths(medidaCols);

                // Header cells go in first, one per visible column in grid column order, so they
                // form the table's first row.
                foreach (System.Windows.Forms.DataGridViewColumn col in dgv.Columns)
                {
                    if (col.Visible)
                    {
                        PdfPCell cell = new PdfPCell(new Phrase(col.HeaderText, fontDataRow));
                        cell.BackgroundColor = new iTextSharp.text.BaseColor(240, 240, 240);

                        table.AddCell(cell);
                    }

                }

                foreach (System.Windows.Forms.DataGridViewRow row in dgv.Rows)
                {
                    // Indexing by j keeps each value under the header of its own column, since
                    // both loops skip the same hidden columns.
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {

                        if (dgv.Columns[j].Visible)
                        {
                            if (row.Cells[j].Value != null)
                            {
                                PdfPCell cellD = new PdfPCell(new Phrase(row.Cells[j].Value.ToString(), fontDataRow));
                                table.AddCell(cellD);
                            }
                        }

                    }
                }

                pdfDoc.Add(table);


                // Close finishes the document inside the using block, while the stream is still
                // open.
                pdfDoc.Close();
            }
        }

    }
}
