/*
 * Arranges a list of video dialogs inside a panel according to a numbered split-screen layout.
 * divideScreen gets the layout's tile count from dividePatternCnt and picks the matching layout
 * function. It then tops up the list through fillDialog, which creates new dialogs and adds them
 * to the panel, and calls the layout function for each index below the tile count. Each layout
 * function sets that dialog's Rect from integer fractions of the panel's display rectangle.
 * Dialogs past the tile count keep their Rect and stay in the list; they are only appended to the
 * caller's dlg2Remove collection. The two switch statements must agree: each layout function
 * accepts exactly indices 0 to count-1 and throws for any other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// Holds no fields or instance state; every member is static, so layouts can be applied from
    /// anywhere that has the dialog list, the panel and the shared MonitorGlobalParam.
    /// </summary>
    class DivideScreen
    {
        #region 分屏功能

        /// <summary>
        /// Shared signature of every layout function. i is the dialog's index in the list and picks
        /// its tile; diag is the dialog whose Rect is assigned; clientRect supplies the Width and
        /// Height that every tile is cut from.
        /// </summary>
        private delegate void DividePattern(int i, ref VideoDialog diag, Rectangle clientRect);

        /// <summary>
        /// Entry point for switching layouts. It reads dialogs.Count, may grow the list and the
        /// panel's Controls, sets Rect on the dialogs that get a tile, and adds the surplus dialogs
        /// to dlg2Remove. It never removes anything from dialogs or from the panel itself; the
        /// caller owns that step. Any pattern outside 0 to 19 throws before the list or the panel
        /// is changed.
        /// </summary>
        public static void divideScreen(int dividePattern, List<VideoDialog> dialogs, Panel clientPanel,
            MonitorGlobalParam globalParam, ArrayList dlg2Remove)
        {
            // Resolved first so that an unknown pattern throws here, before any dialog is created.
            // For example, pattern 8 gives 13 tiles, so at most 13 dialogs get a Rect.
            var dividePatternCount = dividePatternCnt(dividePattern);
            DividePattern pattern_func;
            // Each case must name the function whose index range matches the count returned by
            // dividePatternCnt for the same number. A mismatch makes the loop below throw "Divide
            // failed" part way through.
            switch (dividePattern)
            {
                case 0: pattern_func = OneXOne; break;
                case 1: pattern_func = TwoXTwo; break;
                case 2: pattern_func = pattern2; break;
                case 3: pattern_func = pattern3; break;
                case 4: pattern_func = ThreeXThree; break;
                case 5: pattern_func = FourXFour; break;
                case 6: pattern_func = pattern6; break;
                case 7: pattern_func = pattern7; break;
                case 8: pattern_func = pattern8; break;
                case 9: pattern_func = pattern9; break;
                case 10: pattern_func = pattern10; break;
                case 11: pattern_func = pattern11; break;
                case 12: pattern_func = pattern12; break;
                case 13: pattern_func = pattern13; break;
                case 14: pattern_func = FiveXFive; break;
                case 15: pattern_func = pattern15; break;
                case 16: pattern_func = SixXSix; break;
                case 17: pattern_func = pattern17; break;
                case 18: pattern_func = OneXFour; break;
                case 19: pattern_func = FourXOne; break;
                // The same text is thrown by dividePatternCnt, so callers see one message for an
                // unknown layout.
                default: throw new Exception("Unknow divide pattern.");
            }

            // A positive difference creates that many new dialogs. Zero or a negative difference
            // (more dialogs than tiles) makes fillDialog's loop run zero times. Example: 3 dialogs
            // and pattern 1 (4 tiles) add one dialog; 9 dialogs and pattern 1 add none.
            fillDialog(dividePatternCount - dialogs.Count, dialogs, clientPanel, globalParam);

            // Taken after fillDialog so the newly added dialogs are part of the walk and get their
            // own tiles.
            var olddlgsCnt = dialogs.Count;
            // Walks from the last index down to 0. Each index is handled on its own, so the walk
            // order only affects the order in which surplus dialogs land in dlg2Remove: highest
            // index first.
            for (int i = olddlgsCnt - 1; i >= 0; i--)
            {
                var diag = dialogs[i];
                // Dialogs keep their list position, so the dialog at index 0 always gets tile 0,
                // which in most layouts is the largest or top-left tile.
                if (i < dividePatternCount)
                {
                    // DisplayRectangle is read again for every dialog, so all tiles of one call
                    // are cut from the panel's current size.
                    pattern_func(i, ref diag, clientPanel.DisplayRectangle);
                }
                else
                {
                    // Surplus dialogs keep their old Rect and stay in dialogs and in the panel's
                    // Controls; removing them is left to whoever reads dlg2Remove.
                    dlg2Remove.Add(diag);
                }
            }
        }

        /// <summary>
        /// Maps a layout number to its tile count, and so to how many dialogs divideScreen keeps.
        /// Public, so callers can size things before calling divideScreen. Each number must match
        /// the highest case + 1 of the layout function chosen for the same pattern in divideScreen.
        /// </summary>
        public static int dividePatternCnt(int pattern)
        {
            switch (pattern)
            {
                case 0: return 1;
                case 1: return 4;
                case 2: return 6;
                case 3: return 8;
                case 4: return 9;
                case 5: return 16;
                // Patterns 6 and 7 both use 10 tiles but arrange them differently: a 4x4-cell main
                // tile on a 5x5 grid versus two 2x2-cell tiles on a 4x4 grid.
                case 6: return 10;
                case 7: return 10;
                case 8: return 13;
                // Patterns 8 and 9 both yield 13 tiles, again with different arrangements.
                case 9: return 13;
                case 10: return 14;
                case 11: return 17;
                case 12: return 19;
                case 13: return 22;
                case 14: return 25;
                case 15: return 32;
                case 16: return 36;
                case 17: return 50;
                // Patterns 18 and 19 have 4 tiles like pattern 1, laid out as full-width rows and
                // full-height columns instead of quadrants.
                case 18: return 4;
                case 19: return 4;
                default: throw new Exception("Unknow divide pattern.");
            }
        }

        /// <summary>
        /// Layout on an 8x8 cell grid with 50 tiles. Tile 0 covers 3x3 cells at the top left. Tiles
        /// 1 and 2 cover 2x2 cells in columns 3-4 and 5-6 of rows 0-1, and tiles 3 and 4 take the
        /// single cells of column 7 in those rows. Tiles 5-9 fill row 2 from column 3, and tiles
        /// 10-49 fill rows 3-7 at 8 per row. Every width and height is a plain multiple of Width/8
        /// or Height/8, so no tile takes up the division remainder.
        /// </summary>
        private static void pattern17(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    // For an 800x800 area the cell is 100x100, so tile 0 is 300x300 at the origin.
                    diag.Rect = new Rectangle(0, 0, 3 * clientRect.Width / 8, 3 * clientRect.Height / 8);
                    break;
                case 1:
                    diag.Rect = new Rectangle(3 * clientRect.Width / 8, 0, 2 * clientRect.Width / 8, 2 * clientRect.Height / 8);
                    break;
                case 2:
                    diag.Rect = new Rectangle(5 * clientRect.Width / 8, 0, 2 * clientRect.Width / 8, 2 * clientRect.Height / 8);
                    break;
                case 3:
                    diag.Rect = new Rectangle(7 * clientRect.Width / 8, 0, clientRect.Width / 8, clientRect.Height / 8);
                    break;
                case 4:
                    diag.Rect = new Rectangle(7 * clientRect.Width / 8, 1 * clientRect.Height / 8, clientRect.Width / 8, clientRect.Height / 8);
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    // The column is i - 2, so tiles 5 to 9 land in columns 3 to 7, to the right of
                    // tile 0's three columns. For 800x800, tile 5 sits at (300,200).
                    diag.Rect = new Rectangle((i - 2) * clientRect.Width / 8, 2 * clientRect.Height / 8, clientRect.Width / 8, clientRect.Height / 8);
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                    // From here each row holds 8 tiles, and the row's first index is subtracted to
                    // get the column: tile 10 is at column 0, tile 17 at column 7.
                    diag.Rect = new Rectangle((i - 10) * clientRect.Width / 8, 3 * clientRect.Height / 8, clientRect.Width / 8, clientRect.Height / 8);
                    break;
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                    diag.Rect = new Rectangle((i - 18) * clientRect.Width / 8, 4 * clientRect.Height / 8, clientRect.Width / 8, clientRect.Height / 8);
                    break;
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                    diag.Rect = new Rectangle((i - 26) * clientRect.Width / 8, 5 * clientRect.Height / 8, clientRect.Width / 8, clientRect.Height / 8);
                    break;
                case 34:
                case 35:
                case 36:
                case 37:
                case 38:
                case 39:
                case 40:
                case 41:
                    diag.Rect = new Rectangle((i - 34) * clientRect.Width / 8, 6 * clientRect.Height / 8, clientRect.Width / 8, clientRect.Height / 8);
                    break;
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 48:
                case 49:
                    diag.Rect = new Rectangle((i - 42) * clientRect.Width / 8, 7 * clientRect.Height / 8, clientRect.Width / 8, clientRect.Height / 8);
                    break;
                // Reached for i of 50 or more, or a negative i; divideScreen only passes 0 to 49
                // for this layout.
                default:
                    throw new Exception("Divide failed");
            }
        }

        /// <summary>
        /// A 6x6 grid of equal cells, filled row by row: tile i goes to row i / 6 and column i % 6.
        /// The sixth column is written as its own case with the same cell-sized formula, so its
        /// width is Width/6 like the others rather than the leftover space.
        /// </summary>
        private static void SixXSix(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    // Example for a 600x360 area: each cell is 100x60, and tile 3 sits at (300,0).
                    diag.Rect = new Rectangle(i * clientRect.Width / 6, 0, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 5:
                    diag.Rect = new Rectangle(5 * clientRect.Width / 6, 0, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    // Subtracting 6 restarts the column count for row 1. Tile 14 later uses i - 12
                    // = 2, giving (200,120) in a 600x360 area.
                    diag.Rect = new Rectangle((i - 6) * clientRect.Width / 6, 1 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 11:
                    diag.Rect = new Rectangle(5 * clientRect.Width / 6, 1 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    diag.Rect = new Rectangle((i - 12) * clientRect.Width / 6, 2 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 17:
                    diag.Rect = new Rectangle(5 * clientRect.Width / 6, 2 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                    diag.Rect = new Rectangle((i - 18) * clientRect.Width / 6, 3 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 23:
                    diag.Rect = new Rectangle(5 * clientRect.Width / 6, 3 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                    diag.Rect = new Rectangle((i - 24) * clientRect.Width / 6, 4 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 29:
                    diag.Rect = new Rectangle(5 * clientRect.Width / 6, 4 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                    diag.Rect = new Rectangle((i - 30) * clientRect.Width / 6, 5 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                case 35:
                    diag.Rect = new Rectangle(5 * clientRect.Width / 6, 5 * clientRect.Height / 6, clientRect.Width / 6, clientRect.Height / 6);
                    break;
                // Thrown for any index outside 0 to 35.
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 7x7 cell grid with 32 tiles. Tile 0 is a 3x3-cell tile centred on columns
        /// 2-4 and rows 2-4, and the others surround it. Tiles 1-3 are 2x2 cells along rows 0-1,
        /// and tiles 4-5 are single cells in column 6. Rows 2-4 hold two single cells on each side
        /// of the centre tile, and rows 5-6 hold 7 single cells each.
        /// </summary>
        private static void pattern15(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    // In a 700x700 area the cell is 100, so the centre tile is 300x300 at
                    // (200,200).
                    diag.Rect = new Rectangle(2 * clientRect.Width / 7, 2 * clientRect.Height / 7, 3 * clientRect.Width / 7, 3 * clientRect.Height / 7);
                    break;
                case 1:
                    // The three 2x2 tiles start at columns 0, 2 and 4 and cover rows 0-1 above the
                    // centre tile.
                    diag.Rect = new Rectangle(0, 0, 2 * clientRect.Width / 7, 2 * clientRect.Height / 7);
                    break;
                case 2:
                    diag.Rect = new Rectangle(2 * clientRect.Width / 7, 0, 2 * clientRect.Width / 7, 2 * clientRect.Height / 7);
                    break;
                case 3:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 7, 0, 2 * clientRect.Width / 7, 2 * clientRect.Height / 7);
                    break;
                case 4:
                    // Column 6 remains in rows 0-1 after the three 2x2 tiles, so it is split into
                    // two single cells, tiles 4 and 5.
                    diag.Rect = new Rectangle(6 * clientRect.Width / 7, 0, 1 * clientRect.Width / 7, 1 * clientRect.Height / 7);
                    break;
                case 5:
                    diag.Rect = new Rectangle(6 * clientRect.Width / 7, 1 * clientRect.Height / 7, 1 * clientRect.Width / 7, 1 * clientRect.Height / 7);
                    break;
                case 6:
                case 7:
                    // Tiles 6 and 7 fill columns 0 and 1 on the left of the centre tile in row 2.
                    diag.Rect = new Rectangle((i - 6) * clientRect.Width / 7, 2 * clientRect.Height / 7, clientRect.Width / 7, clientRect.Height / 7);
                    break;
                case 8:
                case 9:
                    // i - 6 + 3 maps tiles 8 and 9 to columns 5 and 6, skipping the centre tile's
                    // columns 2-4. For 700x700, tile 8 is at (500,200).
                    diag.Rect = new Rectangle((i - 6 + 3) * clientRect.Width / 7, 2 * clientRect.Height / 7, clientRect.Width / 7, clientRect.Height / 7);
                    break;
                case 10:
                case 11:
                    diag.Rect = new Rectangle((i - 10) * clientRect.Width / 7, 3 * clientRect.Height / 7, clientRect.Width / 7, clientRect.Height / 7);
                    break;
                case 12:
                case 13:
                    // i - 7 maps tiles 12 and 13 to columns 5 and 6 of row 3; tile 13 lands at
                    // (600,300) for 700x700.
                    diag.Rect = new Rectangle((i - 7) * clientRect.Width / 7, 3 * clientRect.Height / 7, clientRect.Width / 7, clientRect.Height / 7);
                    break;
                case 14:
                case 15:
                    diag.Rect = new Rectangle((i - 14) * clientRect.Width / 7, 4 * clientRect.Height / 7, clientRect.Width / 7, clientRect.Height / 7);
                    break;
                case 16:
                case 17:
                    // i - 11 maps tiles 16 and 17 to columns 5 and 6 of row 4, the last row beside
                    // the centre tile.
                    diag.Rect = new Rectangle((i - 11) * clientRect.Width / 7, 4 * clientRect.Height / 7, clientRect.Width / 7, clientRect.Height / 7);
                    break;
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                    // Below the centre tile, rows 5 and 6 are full rows of 7 cells each.
                    diag.Rect = new Rectangle((i - 18) * clientRect.Width / 7, 5 * clientRect.Height / 7, clientRect.Width / 7, clientRect.Height / 7);
                    break;
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                    diag.Rect = new Rectangle((i - 25) * clientRect.Width / 7, 6 * clientRect.Height / 7, clientRect.Width / 7, clientRect.Height / 7);
                    break;
                default:
                    throw new Exception("Divide failed");
            }
        }

        /// <summary>
        /// A 5x5 grid of tiles filled row by row. The last column's width is Width - 4*Width/5 and
        /// the last row's height is Height - 4*Height/5, so the right and bottom tiles take the
        /// division remainder and reach the area's far edges.
        /// </summary>
        private static void FiveXFive(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    diag.Rect = new Rectangle(0 + i * clientRect.Width / 5, 0, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 4:
                    // Example for Width 1003: 4*1003/5 = 802, so the last column starts at 802 and
                    // is 201 wide while the other columns are 1003/5 = 200 wide.
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 0, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    diag.Rect = new Rectangle(0 + (i - 5) * clientRect.Width / 5, 1 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 9:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 1 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                    diag.Rect = new Rectangle(0 + (i - 10) * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 14:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 15:
                case 16:
                case 17:
                case 18:
                    diag.Rect = new Rectangle(0 + (i - 15) * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 19:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 20:
                case 21:
                case 22:
                case 23:
                    // The bottom row's height is the leftover Height - 4*Height/5, so the tiles
                    // reach the bottom edge; for Height 503 that is 503 - 402 = 101.
                    diag.Rect = new Rectangle(0 + (i - 20) * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 24:
                    // Bottom-right tile; it takes the leftover in both directions.
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                default:
                    throw new Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 5x5 grid with 22 tiles. Tile 0 covers 2x2 cells at the top left. Tiles 1-6
        /// fill columns 2-4 of rows 0-1, and rows 2-4 are full rows of 5 single cells. Heights and
        /// widths written as a difference of two boundaries, such as 2*Height/5 - Height/5, make a
        /// tile end where the next begins.
        /// </summary>
        private static void pattern13(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    diag.Rect = new Rectangle(0, 0, 2 * clientRect.Width / 5, 2 * clientRect.Height / 5);
                    break;
                case 1:
                case 2:
                    // i + 1 puts tiles 1 and 2 in columns 2 and 3, right of tile 0. For 500x500
                    // they start at x = 200 and 300.
                    diag.Rect = new Rectangle(0 + (i + 1) * clientRect.Width / 5, 0, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 3:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 0, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 4:
                case 5:
                    // i - 2 puts tiles 4 and 5 in columns 2 and 3 of row 1. The height is the gap
                    // between the 1/5 and 2/5 boundaries, so the tiles meet tile 0's bottom edge.
                    diag.Rect = new Rectangle(0 + (i - 2) * clientRect.Width / 5, 1 * clientRect.Height / 5, clientRect.Width / 5, 2 * clientRect.Height / 5 - clientRect.Height / 5);
                    break;
                case 6:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 1 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, 2 * clientRect.Height / 5 - clientRect.Height / 5);
                    break;
                // In rows 2-4 the column-1 tile has its own case, placed before the shared case
                // for the other columns. Its width is the gap 2*Width/5 - Width/5 rather than
                // Width/5.
                case 8:
                    diag.Rect = new Rectangle(1 * clientRect.Width / 5, 2 * clientRect.Height / 5, 2 * clientRect.Width / 5 - clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 7:
                case 9:
                case 10:
                    // i - 7 gives columns 0, 2 and 3 for tiles 7, 9 and 10; column 1 is tile 8
                    // above.
                    diag.Rect = new Rectangle(0 + (i - 7) * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 11:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 13:
                    diag.Rect = new Rectangle(1 * clientRect.Width / 5, 3 * clientRect.Height / 5, 2 * clientRect.Width / 5 - clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 12:
                case 14:
                case 15:
                    // Same mapping one row lower: tiles 12, 14 and 15 go to columns 0, 2 and 3,
                    // and tile 13 takes column 1.
                    diag.Rect = new Rectangle(0 + (i - 12) * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 16:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 18:
                    diag.Rect = new Rectangle(1 * clientRect.Width / 5, 4 * clientRect.Height / 5, 2 * clientRect.Width / 5 - clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 17:
                case 19:
                case 20:
                    // Bottom row, also using the leftover height; tiles 17, 19 and 20 go to
                    // columns 0, 2 and 3.
                    diag.Rect = new Rectangle(0 + (i - 17) * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 21:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 5x5 grid with 19 tiles. Tiles 0 and 1 are 2x2-cell tiles across columns 0-3
        /// of rows 0-1, and tiles 2-3 are the single cells of column 4 beside them. Rows 2-4 hold 5
        /// single cells each. In those rows the tiles in columns 1 and 3 take their width as the
        /// gap between boundaries, so each ends where the next begins.
        /// </summary>
        private static void pattern12(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                case 1:
                    // 0 + i * 2 * Width / 5 is evaluated left to right as (2*i*Width)/5. For Width
                    // 1000, tile 1 starts at 400 and is 400 wide.
                    diag.Rect = new Rectangle(0 + i * 2 * clientRect.Width / 5, 0, 2 * clientRect.Width / 5, 2 * clientRect.Height / 5);
                    break;
                case 2:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 0, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 3:
                    // Fills column 4 of row 1, with the height taken as the gap between the 1/5
                    // and 2/5 boundaries.
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 1 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, 2 * clientRect.Height / 5 - clientRect.Height / 5);
                    break;
                case 4:
                case 6:
                    diag.Rect = new Rectangle(0 + (i - 4) * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 5:
                case 7:
                    // Width is (i-3)*Width/5 - (i-4)*Width/5, the distance to the next column
                    // boundary. For Width 1003, tile 5 starts at 200 and is 401 - 200 = 201 wide,
                    // and tile 6 starts at 401.
                    diag.Rect = new Rectangle(0 + (i - 4) * clientRect.Width / 5, 2 * clientRect.Height / 5, (i - 3) * clientRect.Width / 5 - (i - 4) * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 8:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 9:
                case 11:
                    diag.Rect = new Rectangle(0 + (i - 9) * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 10:
                case 12:
                    // Same boundary-gap width for columns 1 and 3 in row 3, with the row's first
                    // index 9 subtracted.
                    diag.Rect = new Rectangle(0 + (i - 9) * clientRect.Width / 5, 3 * clientRect.Height / 5, (i - 8) * clientRect.Width / 5 - (i - 9) * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 13:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 14:
                case 16:
                    diag.Rect = new Rectangle(0 + (i - 14) * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 15:
                case 17:
                    // Bottom row with the leftover height; tiles 15 and 17 again take the
                    // boundary-gap width.
                    diag.Rect = new Rectangle(0 + (i - 14) * clientRect.Width / 5, 4 * clientRect.Height / 5, (i - 13) * clientRect.Width / 5 - (i - 14) * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 18:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 5x5 grid with 17 tiles. Tile 0 covers 3x3 cells at the top left. Tiles 1-6
        /// fill columns 3-4 of rows 0-2, alternating between column 3 and column 4. Rows 3-4 are
        /// full rows of 5 single cells, and column 2 in those rows takes the boundary-gap width.
        /// </summary>
        private static void pattern11(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    // For a 500x500 area tile 0 is 300x300, leaving a 200-wide strip on the right
                    // and a 200-high strip below.
                    diag.Rect = new Rectangle(0, 0, 3 * clientRect.Width / 5, 3 * clientRect.Height / 5);
                    break;
                case 1:
                    diag.Rect = new Rectangle(3 * clientRect.Width / 5, 0, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 2:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 0, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 3:
                    diag.Rect = new Rectangle(3 * clientRect.Width / 5, 1 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 4:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 1 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 5:
                    // Row 2's height is the gap 3*Height/5 - 2*Height/5, so tiles 5 and 6 end
                    // exactly on tile 0's bottom edge.
                    diag.Rect = new Rectangle(3 * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width / 5, 3 * clientRect.Height / 5 - 2 * clientRect.Height / 5);
                    break;
                case 6:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, 3 * clientRect.Height / 5 - 2 * clientRect.Height / 5);
                    break;
                case 7:
                case 8:
                case 10:
                    // i - 7 gives columns 0, 1 and 3 for tiles 7, 8 and 10; tile 9 has its own
                    // case for column 2.
                    diag.Rect = new Rectangle(0 + (i - 7) * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 9:
                    // Column 2's width is 3*Width/5 - 2*Width/5, the gap between its boundaries.
                    diag.Rect = new Rectangle(2 * clientRect.Width / 5, 3 * clientRect.Height / 5, 3 * clientRect.Width / 5 - 2 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 11:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 12:
                case 13:
                case 15:
                    // Same column mapping in the bottom row (tiles 12, 13, 15), with the leftover
                    // height Height - 4*Height/5.
                    diag.Rect = new Rectangle(0 + (i - 12) * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 14:
                    diag.Rect = new Rectangle(2 * clientRect.Width / 5, 4 * clientRect.Height / 5, 3 * clientRect.Width / 5 - 2 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 16:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 5x5 grid with 14 tiles. Tile 0 covers 3x3 cells at the top left and tile 1
        /// covers the 2x2-cell block to its right in rows 0-1. Tiles 2 and 3 split row 2 of columns
        /// 3-4, and rows 3-4 hold 5 single cells each.
        /// </summary>
        private static void pattern10(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    diag.Rect = new Rectangle(0, 0, 3 * clientRect.Width / 5, 3 * clientRect.Height / 5);
                    break;
                case 1:
                    // Width Width - 3*Width/5 runs tile 1 to the right edge. For 500x500 it is
                    // 200x200 at (300,0).
                    diag.Rect = new Rectangle(3 * clientRect.Width / 5, 0, clientRect.Width - 3 * clientRect.Width / 5, 2 * clientRect.Height / 5);
                    break;
                case 2:
                    // Row 2 cell in column 3; its height is the gap between the 2/5 and 3/5
                    // boundaries so it meets tile 0's bottom edge.
                    diag.Rect = new Rectangle(3 * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width / 5, 3 * clientRect.Height / 5 - 2 * clientRect.Height / 5);
                    break;
                case 3:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, 3 * clientRect.Height / 5 - 2 * clientRect.Height / 5);
                    break;
                case 4:
                case 5:
                case 7:
                    // i - 4 gives columns 0, 1 and 3 for tiles 4, 5 and 7; tile 6 takes column 2
                    // with a boundary-gap width.
                    diag.Rect = new Rectangle(0 + (i - 4) * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 6:
                    diag.Rect = new Rectangle(2 * clientRect.Width / 5, 3 * clientRect.Height / 5, 3 * clientRect.Width / 5 - 2 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 8:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 9:
                case 10:
                case 12:
                    // Bottom row: tiles 9, 10 and 12 in columns 0, 1 and 3, with tile 11 in column
                    // 2 and tile 13 in column 4.
                    diag.Rect = new Rectangle(0 + (i - 9) * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 11:
                    diag.Rect = new Rectangle(2 * clientRect.Width / 5, 4 * clientRect.Height / 5, 3 * clientRect.Width / 5 - 2 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 13:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 4x4 grid with 13 tiles. Tile 0 is a 2x2-cell tile in the centre, covering
        /// columns 1-2 and rows 1-2, and the other 12 form a one-cell ring around it. Tiles 1-4 are
        /// the top row, 5-6 the left column, 7-8 the right column and 9-12 the bottom row.
        /// </summary>
        private static void pattern9(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    // For a 400x400 area the cell is 100, so the centre tile is 200x200 at
                    // (100,100).
                    diag.Rect = new Rectangle(1 * clientRect.Width / 4, 1 * clientRect.Height / 4, 2 * clientRect.Width / 4, 2 * clientRect.Height / 4);
                    break;
                case 1:
                case 2:
                    diag.Rect = new Rectangle(0 + (i - 1) * clientRect.Width / 4, 0, clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 3:
                    // Column 2 of the top row; x is built as Width/4 + Width/4 and the width as
                    // Width/2 - Width/4. For Width 400 that is x = 200, width 100.
                    diag.Rect = new Rectangle(1 * clientRect.Width / 4 + clientRect.Width / 4, 0, clientRect.Width / 2 - clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 4:
                    diag.Rect = new Rectangle(3 * clientRect.Width / 4, 0, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 5:
                    diag.Rect = new Rectangle(0, 1 * clientRect.Height / 4, clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 6:
                    // Left cell of row 2 starts at Height/2 and takes Height/2 - Height/4 as its
                    // height: 200 and 100 for Height 400.
                    diag.Rect = new Rectangle(0, clientRect.Height / 2, clientRect.Width / 4, clientRect.Height / 2 - clientRect.Height / 4);
                    break;
                case 7:
                    diag.Rect = new Rectangle(3 * clientRect.Width / 4, 1 * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 8:
                    // Right cell of row 2; it takes the leftover width like every tile in column
                    // 3.
                    diag.Rect = new Rectangle(3 * clientRect.Width / 4, clientRect.Height / 2, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height / 2 - clientRect.Height / 4);
                    break;
                case 9:
                case 10:
                    diag.Rect = new Rectangle(0 + (i - 9) * clientRect.Width / 4, 3 * clientRect.Height / 4, clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                case 11:
                    // Column 2 of the bottom row starts at Width/2 and reaches the next boundary
                    // at 3/4.
                    diag.Rect = new Rectangle(clientRect.Width / 2, 3 * clientRect.Height / 4, clientRect.Width / 2 - clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                case 12:
                    diag.Rect = new Rectangle(3 * clientRect.Width / 4, 3 * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 5x5 grid with 13 tiles. Tiles 0-3 are four 2x2-cell tiles filling columns
        /// 0-3 of rows 0-3. Tiles 4-7 stack down column 4 in rows 0-3, and tiles 8-12 fill the
        /// bottom row from left to right.
        /// </summary>
        private static void pattern8(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                case 1:
                    // Tiles 0 and 1 cover the top two rows: x = (2*i*Width)/5, so 0 and 400 for
                    // Width 1000, each 400 wide.
                    diag.Rect = new Rectangle(0 + i * 2 * clientRect.Width / 5, 0, 2 * clientRect.Width / 5, 2 * clientRect.Height / 5);
                    break;
                case 2:
                case 3:
                    // i - 2 reuses the same two columns for tiles 2 and 3 one 2x2 block lower,
                    // starting at 2*Height/5.
                    diag.Rect = new Rectangle(0 + (i - 2) * 2 * clientRect.Width / 5, 2 * clientRect.Height / 5, 2 * clientRect.Width / 5, 2 * clientRect.Height / 5);
                    break;
                case 4:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 0, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 5:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 1 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, 2 * clientRect.Height / 5 - clientRect.Height / 5);
                    break;
                case 6:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 2 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 7:
                    // The height works out to 4*Height/5 - 2*Height/5 - Height/5; for Height 500
                    // that is 400 - 200 - 100 = 100, one cell.
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, 4 * clientRect.Height / 5 - 2 * clientRect.Height / 5 - clientRect.Height / 5);
                    break;
                case 8:
                    diag.Rect = new Rectangle(0, 4 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 9:
                    diag.Rect = new Rectangle(1 * clientRect.Width / 5, 4 * clientRect.Height / 5, 2 * clientRect.Width / 5 - clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 10:
                    diag.Rect = new Rectangle(0 + 2 * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 11:
                    // x is 2*Width/5 + Width/5 and the width 4*Width/5 - 2*Width/5 - Width/5; for
                    // Width 500 that is x = 300, width 100.
                    diag.Rect = new Rectangle(2 * clientRect.Width / 5 + clientRect.Width / 5, 4 * clientRect.Height / 5, 4 * clientRect.Width / 5 - 2 * clientRect.Width / 5 - clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 12:
                    diag.Rect = new Rectangle(4 * clientRect.Width / 5, 4 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 4x4 grid with 10 tiles. Tiles 0 and 1 split the top half into two 2x2-cell
        /// tiles. Tiles 2-5 fill row 2, and tiles 6-9 fill row 3, with the last column and the last
        /// row taking the leftover size.
        /// </summary>
        private static void pattern7(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    diag.Rect = new Rectangle(0, 0, 2 * clientRect.Width / 4, 2 * clientRect.Height / 4);
                    break;
                case 1:
                    // Width - 2*Width/4 makes tile 1 reach the right edge; for Width 1001 it
                    // starts at 500 and is 501 wide.
                    diag.Rect = new Rectangle(0 + 2 * clientRect.Width / 4, 0, clientRect.Width - 2 * clientRect.Width / 4, 2 * clientRect.Height / 4);
                    break;
                case 2:
                case 3:
                case 4:
                    // i - 2 gives columns 0-2 for tiles 2-4 in row 2, each Width/4 wide.
                    diag.Rect = new Rectangle(0 + (i - 2) * clientRect.Width / 4, 2 * clientRect.Height / 4, clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 5:
                    diag.Rect = new Rectangle(0 + 3 * clientRect.Width / 4, 2 * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 6:
                case 7:
                case 8:
                    // i - 6 gives columns 0-2 in the bottom row, whose height is the leftover
                    // Height - 3*Height/4.
                    diag.Rect = new Rectangle(0 + (i - 6) * clientRect.Width / 4, 0 + 3 * clientRect.Height / 4, clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                case 9:
                    diag.Rect = new Rectangle(0 + 3 * clientRect.Width / 4, 3 * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 5x5 grid with 10 tiles. Tile 0 covers 4x4 cells at the top left. Tiles 1-4
        /// stack down column 4 in rows 0-3, and tiles 5-9 fill the bottom row. The right column and
        /// the bottom row take the leftover size.
        /// </summary>
        private static void pattern6(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    // For 500x500, tile 0 is 400x400 at the origin, leaving a 100-wide column and
                    // a 100-high row.
                    diag.Rect = new Rectangle(0, 0, 4 * clientRect.Width / 5, 4 * clientRect.Height / 5);
                    break;
                case 1:
                case 2:
                case 3:
                    // i - 1 gives rows 0-2 for tiles 1-3; for 500x500, tile 2 is at (400,100).
                    diag.Rect = new Rectangle(0 + 4 * clientRect.Width / 5, 0 + (i - 1) * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height / 5);
                    break;
                case 4:
                    // Row 3 of the right column takes the gap 4*Height/5 - 3*Height/5 so it ends
                    // on tile 0's bottom edge.
                    diag.Rect = new Rectangle(0 + 4 * clientRect.Width / 5, 3 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, 4 * clientRect.Height / 5 - 3 * clientRect.Height / 5);
                    break;
                case 5:
                case 6:
                case 7:
                    // i - 5 gives columns 0-2 in the bottom row for tiles 5-7.
                    diag.Rect = new Rectangle(0 + (i - 5) * clientRect.Width / 5, 0 + 4 * clientRect.Height / 5, clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 8:
                    // Column 3 of the bottom row takes the gap between the 3/5 and 4/5 boundaries,
                    // 100 for Width 500.
                    diag.Rect = new Rectangle(3 * clientRect.Width / 5, 0 + 4 * clientRect.Height / 5, 4 * clientRect.Width / 5 - 3 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                case 9:
                    diag.Rect = new Rectangle(0 + 4 * clientRect.Width / 5, 0 + 4 * clientRect.Height / 5, clientRect.Width - 4 * clientRect.Width / 5, clientRect.Height - 4 * clientRect.Height / 5);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// A 4x4 grid of tiles filled row by row. The fourth column's width and the fourth row's
        /// height are the remainder after three quarters, so the grid reaches the right and bottom
        /// edges.
        /// </summary>
        private static void FourXFour(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                case 1:
                case 2:
                    diag.Rect = new Rectangle(0 + i * clientRect.Width / 4, 0, clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 3:
                    // For Width 1003, 3*1003/4 = 752, so the last column starts at 752 and is 251
                    // wide while the others are 250.
                    diag.Rect = new Rectangle(3 * clientRect.Width / 4, 0, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 4:
                case 5:
                case 6:
                    diag.Rect = new Rectangle(0 + (i - 4) * clientRect.Width / 4, 1 * clientRect.Height / 4, clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 7:
                    diag.Rect = new Rectangle(3 * clientRect.Width / 4, 1 * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 8:
                case 9:
                case 10:
                    // i - 8 gives columns 0-2 of row 2 for tiles 8-10.
                    diag.Rect = new Rectangle(0 + (i - 8) * clientRect.Width / 4, 0 + 2 * clientRect.Height / 4, clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 11:
                    diag.Rect = new Rectangle(0 + 3 * clientRect.Width / 4, 0 + 2 * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 12:
                case 13:
                case 14:
                    // Bottom row height is Height - 3*Height/4, the leftover after three rows.
                    diag.Rect = new Rectangle(0 + (i - 12) * clientRect.Width / 4, 0 + 3 * clientRect.Height / 4, clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                case 15:
                    diag.Rect = new Rectangle(3 * clientRect.Width / 4, 3 * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// A 3x3 grid of tiles filled row by row. The third column and the third row take the
        /// leftover size.
        /// </summary>
        private static void ThreeXThree(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                case 1:
                    // Multiplying before dividing keeps the boundaries at i*Width/3: for Width
                    // 1000 the columns start at 0, 333 and 666.
                    diag.Rect = new Rectangle(0 + i * clientRect.Width / 3, 0, clientRect.Width / 3, clientRect.Height / 3);
                    break;
                case 2:
                    // Width - 2*Width/3 gives the last column 1000 - 666 = 334 when Width is 1000,
                    // against 333 for the others.
                    diag.Rect = new Rectangle(0 + 2 * clientRect.Width / 3, 0, clientRect.Width - 2 * clientRect.Width / 3, clientRect.Height / 3);
                    break;
                case 3:
                case 4:
                    diag.Rect = new Rectangle(0 + (i - 3) * clientRect.Width / 3, 1 * clientRect.Height / 3, clientRect.Width / 3, clientRect.Height / 3);
                    break;
                case 5:
                    diag.Rect = new Rectangle(0 + 2 * clientRect.Width / 3, 1 * clientRect.Height / 3, clientRect.Width - 2 * clientRect.Width / 3, clientRect.Height / 3);
                    break;
                case 6:
                case 7:
                    // Bottom row height is Height - 2*Height/3, so it reaches the lower edge.
                    diag.Rect = new Rectangle(0 + (i - 6) * clientRect.Width / 3, 0 + 2 * clientRect.Height / 3, clientRect.Width / 3, clientRect.Height - 2 * clientRect.Height / 3);
                    break;
                case 8:
                    diag.Rect = new Rectangle(0 + 2 * clientRect.Width / 3, 0 + 2 * clientRect.Height / 3, clientRect.Width - 2 * clientRect.Width / 3, clientRect.Height - 2 * clientRect.Height / 3);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 4x4 grid with 8 tiles. Tile 0 covers 3x3 cells at the top left. Tiles 1-3
        /// stack down column 3 in rows 0-2, and tiles 4-7 fill the bottom row.
        /// </summary>
        private static void pattern3(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    // For a 400x400 area tile 0 is 300x300, leaving a 100-wide column and a
                    // 100-high row.
                    diag.Rect = new Rectangle(0, 0, 3 * clientRect.Width / 4, 3 * clientRect.Height / 4);
                    break;
                case 1:
                case 2:
                    // i - 1 gives rows 0 and 1 of the right column for tiles 1 and 2.
                    diag.Rect = new Rectangle(0 + 3 * clientRect.Width / 4, 0 + (i - 1) * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height / 4);
                    break;
                case 3:
                    // Tile 3 sits in row 2 (i - 1 = 2) and takes the gap 3*Height/4 - 2*Height/4,
                    // so it ends on tile 0's bottom edge.
                    diag.Rect = new Rectangle(0 + 3 * clientRect.Width / 4, 0 + (i - 1) * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, 3 * clientRect.Height / 4 - 2 * clientRect.Height / 4);
                    break;
                case 4:
                case 5:
                    // i - 4 gives columns 0 and 1 of the bottom row for tiles 4 and 5.
                    diag.Rect = new Rectangle(0 + (i - 4) * clientRect.Width / 4, 0 + 3 * clientRect.Height / 4, clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                case 6:
                    // Tile 6 lands in column 2 (i - 4 = 2) with the boundary-gap width 3*Width/4 -
                    // 2*Width/4.
                    diag.Rect = new Rectangle(0 + (i - 4) * clientRect.Width / 4, 0 + 3 * clientRect.Height / 4, 3 * clientRect.Width / 4 - 2 * clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                case 7:
                    diag.Rect = new Rectangle(0 + 3 * clientRect.Width / 4, 0 + 3 * clientRect.Height / 4, clientRect.Width - 3 * clientRect.Width / 4, clientRect.Height - 3 * clientRect.Height / 4);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Layout on a 3x3 grid with 6 tiles. Tile 0 covers 2x2 cells at the top left. Tiles 1-2
        /// fill the right column in rows 0-1, and tiles 3-5 fill the bottom row.
        /// </summary>
        private static void pattern2(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    // For a 900x900 area tile 0 is 600x600.
                    diag.Rect = new Rectangle(0, 0, 2 * clientRect.Width / 3, 2 * clientRect.Height / 3);
                    break;
                case 1:
                    diag.Rect = new Rectangle(0 + 2 * clientRect.Width / 3, 0 + 0 * clientRect.Height / 3, clientRect.Width - 2 * clientRect.Width / 3, clientRect.Height / 3);
                    break;
                case 2:
                    // Row 1 of the right column takes the gap 2*Height/3 - Height/3; for Height
                    // 900 it is at (600,300) with height 300.
                    diag.Rect = new Rectangle(0 + 2 * clientRect.Width / 3, 0 + 1 * clientRect.Height / 3, clientRect.Width - 2 * clientRect.Width / 3, 2 * clientRect.Height / 3 - clientRect.Height / 3);
                    break;
                case 3:
                    diag.Rect = new Rectangle(0 + 0 * clientRect.Width / 3, 0 + 2 * clientRect.Height / 3, clientRect.Width / 3, clientRect.Height - 2 * clientRect.Height / 3);
                    break;
                case 4:
                    // Middle cell of the bottom row takes the gap between the 1/3 and 2/3 column
                    // boundaries.
                    diag.Rect = new Rectangle(0 + 1 * clientRect.Width / 3, 0 + 2 * clientRect.Height / 3, 2 * clientRect.Width / 3 - clientRect.Width / 3, clientRect.Height - 2 * clientRect.Height / 3);
                    break;
                case 5:
                    diag.Rect = new Rectangle(0 + 2 * clientRect.Width / 3, 0 + 2 * clientRect.Height / 3, clientRect.Width - 2 * clientRect.Width / 3, clientRect.Height - 2 * clientRect.Height / 3);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Splits the area into quadrants in reading order: 0 top left, 1 top right, 2 bottom left,
        /// 3 bottom right. The right and bottom halves take Width - Width/2 and Height - Height/2,
        /// so they absorb an odd pixel.
        /// </summary>
        private static void TwoXTwo(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    diag.Rect = new Rectangle(0, 0, 1 * clientRect.Width / 2, 1 * clientRect.Height / 2);
                    break;
                case 1:
                    // For Width 1001 the left half is 500 wide and the right half starts at 500
                    // and is 501 wide.
                    diag.Rect = new Rectangle(0 + 1 * clientRect.Width / 2, 0, clientRect.Width - 1 * clientRect.Width / 2, 1 * clientRect.Height / 2);
                    break;
                case 2:
                    diag.Rect = new Rectangle(0 + 0 * clientRect.Width / 2, 0 + 1 * clientRect.Height / 2, 1 * clientRect.Width / 2, clientRect.Height - 1 * clientRect.Height / 2);
                    break;
                case 3:
                    diag.Rect = new Rectangle(0 + 1 * clientRect.Width / 2, 0 + 1 * clientRect.Height / 2, clientRect.Width - 1 * clientRect.Width / 2, clientRect.Height - 1 * clientRect.Height / 2);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Four full-height columns from left to right. Each is exactly Width/4 wide and starts at
        /// Width/4 times its index. Any remainder of the division is not assigned to a tile.
        /// </summary>
        private static void FourXOne(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    diag.Rect = new Rectangle(0, 0, clientRect.Width / 4, clientRect.Height);
                    break;
                case 1:
                    diag.Rect = new Rectangle(clientRect.Width / 4, 0, clientRect.Width / 4, clientRect.Height);
                    break;
                case 2:
                    // Divides before multiplying: Width/4 * 2. For Width 1001 the columns start at
                    // 0, 250, 500 and 750 and are 250 wide.
                    diag.Rect = new Rectangle(clientRect.Width / 4 * 2, 0, clientRect.Width / 4, clientRect.Height);
                    break;
                case 3:
                    diag.Rect = new Rectangle(clientRect.Width / 4 * 3, 0, clientRect.Width / 4, clientRect.Height);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Four full-width rows from top to bottom, each Height/4 high. For Height 800 they start
        /// at 0, 200, 400 and 600. Only Height/4 is used as the height, so any remainder is not
        /// assigned to a tile.
        /// </summary>
        private static void OneXFour(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            switch (i)
            {
                case 0:
                    diag.Rect = new Rectangle(0, 0, clientRect.Width, clientRect.Height / 4);
                    break;
                case 1:
                    diag.Rect = new Rectangle(0, clientRect.Height / 4, clientRect.Width, clientRect.Height / 4);
                    break;
                case 2:
                    diag.Rect = new Rectangle(0, 2 * clientRect.Height / 4, clientRect.Width, clientRect.Height / 4);
                    break;
                case 3:
                    diag.Rect = new Rectangle(0, 3 * clientRect.Height / 4, clientRect.Width, clientRect.Height / 4);
                    break;
                default:
                    throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Single-tile layout. Only index 0 is accepted, and the lone dialog gets the whole area.
        /// </summary>
        private static void OneXOne(int i, ref VideoDialog diag, Rectangle clientRect)
        {
            if (i == 0)
            {
                // Copies clientRect as it is, including its X and Y. The other layouts build tiles
                // from 0,0 using only Width and Height.
                diag.Rect = clientRect;
            }
            else
            {
                throw new System.Exception("Divide failed");
            }
        }

        /// <summary>
        /// Creates count new dialogs and attaches each to both the panel and the list. A count of
        /// zero or less adds nothing. New dialogs go to the end of the list, so they receive the
        /// highest indices and the tiles after those held by existing dialogs.
        /// </summary>
        private static void fillDialog(int count, List<VideoDialog> dialogs, Panel clientPanel, MonitorGlobalParam globalParam)
        {
            for (int i = 0; i < count; i++)
            {
                VideoDialog diag = new VideoDialog();
                // Each dialog is initialised with the shared MonitorGlobalParam before it is added
                // to the panel's Controls.
                diag.Init(globalParam);
                // The dialog is added to the panel and to the list in the same step, so the
                // panel's children and the list grow together.
                clientPanel.Controls.Add(diag);
                dialogs.Add(diag);

                // Compares references: only dialogs created inside the panel found at
                // globalParam.mapPanel.MapPanel.Panel2 get isMapDialog set. Dialogs created for
                // any other panel keep that field's existing value.
                if (clientPanel == globalParam.mapPanel.MapPanel.Panel2)
                {
                    diag.isMapDialog = true;
                }
            }
        }

        #endregion
    }


}
