/*
 * Compares two texts with DiffPlex's side-by-side builder and returns an HTML page showing both
 * sides. RenderDiffPane turns each side's line list into a table, calling RenderDiffLine for each
 * row's content. The page comes from an embedded template filled by string.Format, so the
 * template's {0} to {3} receive the first title, first pane, second title and second pane.
 */
using DiffPlex;
using DiffPlex.DiffBuilder;
using DiffPlex.DiffBuilder.Model;
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class DiffPlexHelper
    {
        /// <summary>
        /// The first title and text form the old (left) side and the second pair the new (right)
        /// side; swapping the arguments swaps which changes show as deleted or inserted.
        /// </summary>
        public static string GenerateDiffHtml(string title1, string string1, string title2, string string2)
        {
            ISideBySideDiffBuilder diffBuilder = new SideBySideDiffBuilder(new Differ());

            // Null texts are compared as empty strings, so BuildDiffModel is never given null.
            var model = diffBuilder.BuildDiffModel(string1 ?? string.Empty, string2 ?? string.Empty);

            // Both panes come from one model, whose old and new line lists DiffPlex pads with
            // imaginary lines so row N of each pane shows the same position.
            string diffPane1 = RenderDiffPane(model.OldText.Lines);
            string diffPane2 = RenderDiffPane(model.NewText.Lines);

            var htmlFormat = Daldevel.RemoteDesktopManager.Managers.ManifestManager.GetText("Daldevel.RemoteDesktopManager.Resources.DiffPlex.htm");

            return string.Format(htmlFormat, title1, diffPane1, title2, diffPane2);
        }


        /// <summary>
        /// Appends nothing for a null builder, for empty text, or for any line type other than the
        /// four handled, such as imaginary padding lines, which leaves the cell blank.
        /// </summary>
        private static void RenderDiffLine(StringBuilder sb, DiffPiece diffPiece)
        {
            if (sb == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(diffPiece.Text))
            {
                if (diffPiece.Type == ChangeType.Deleted || diffPiece.Type == ChangeType.Inserted || diffPiece.Type == ChangeType.Unchanged)
                {
                    // Text is HTML-encoded before spaces become &nbsp;, so the entities added here
                    // are not encoded again. Each tab becomes four non-breaking spaces to keep
                    // indentation visible.
                    sb.AppendLine(System.Web.HttpUtility.HtmlEncode(diffPiece.Text).Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;").Replace(" ", "&nbsp;"));
                }
                else if (diffPiece.Type == ChangeType.Modified)
                {
                    // A modified line is drawn from its sub-pieces, each wrapped in a span whose
                    // class is the change type plus "Character", for example "DeletedCharacter";
                    // imaginary sub-pieces are padding and are skipped.
                    foreach (var item in diffPiece.SubPieces)
                    {
                        if (item.Type != ChangeType.Imaginary)
                        {
                            sb.AppendFormat("<span class=\"{0}Character\">", item.Type);
                            sb.AppendLine();
                            sb.Append(System.Web.HttpUtility.HtmlEncode(item.Text).Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;").Replace(" ", "&nbsp;"));
                            sb.AppendLine();
                            sb.Append("</span>");
                            sb.AppendLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one table row per line, and the same row order is used for both panes so they
        /// align.
        /// </summary>
        private static string RenderDiffPane(List<DiffPiece> lines)
        {
            var paneBuilder = new StringBuilder();
            paneBuilder.AppendLine("<div class=\"diffPane\">");
            paneBuilder.AppendLine("    <table cellpadding=\"0\" cellspacing=\"0\" class=\"diffTable\">");
            lines.ForEach(l =>
            {
                paneBuilder.AppendLine("        <tr>");
                // Padding lines have no Position and show a non-breaking space, so the number
                // column keeps its width and numbering skips them.
                paneBuilder.AppendFormat("            <td class=\"lineNumber\">{0}</td>", l.Position.HasValue ? l.Position.ToString() : "&nbsp;");
                paneBuilder.AppendLine();
                // The class name is the enum name plus "Line", for example "ModifiedLine".
                paneBuilder.AppendFormat("            <td class=\"line {0}Line\">", l.Type);
                paneBuilder.AppendLine();
                paneBuilder.AppendLine("                <span class=\"lineText\">");
                RenderDiffLine(paneBuilder, l);
                paneBuilder.AppendLine("                </span>");
                paneBuilder.AppendLine("            </td>");
                paneBuilder.AppendLine("        </tr>");
            });
            paneBuilder.AppendLine("    </table>");
            paneBuilder.AppendLine("</div>");
            return paneBuilder.ToString();
        }
    }
}
