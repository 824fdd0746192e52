/*
 * Paints the flowsheet diagram on the main panel. On each repaint, connector arrows between the
 * flowsheet's buttons are built as FreeArrow objects and drawn straight onto the paint Graphics,
 * one segment at a time. Each end point comes from the current bounds of the buttons and labels.
 * When the first EDILocator value selects the stand-alone EDI layout, that layout is drawn and the
 * handler returns. Otherwise the RO layout is built from the checked toolbar buttons, the
 * FlowsheetData flags and the WinflowsData tables: feed, energy recovery, pass or stage permeate
 * and concentrate, split and bypass permeate, recycles, dosing and feed bypass. Painting also
 * moves, shows and hides controls, clears FlowsheetData flags, and rewrites Globals.streams and
 * the MixStreams table to keep them in step, while many segments stop a few pixels short of
 * another line so crossings show as visible breaks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Data = WinflowsCalcDLL.Data;

namespace AppUI
{
	public partial class FlowSheetForm : Form
	{
		/// <summary>
		/// Paint handler for MainPanel. The locals x, y, x2 and num (and later x3, y2, x2_ and
		/// endY) are reused for every segment, and most paths take the previous end point as the
		/// next start, so each path is a chain of segments and the order of assignments matters.
		/// Every Height / 2 and Width / 2 is integer division, so odd sizes round down before the
		/// float conversion.
		/// </summary>
		private void MainPanel_Paint(object sender, PaintEventArgs e)
		{
			// The toolbar is refreshed before the calculation check, so it updates even on paints
			// that draw nothing.
			this.SetToolBar();
			// While calculations run, no arrows are drawn and none of the control, flag or stream
			// changes below take place.
			if (this.isCalcsRunning)
			{
				return;
			}
			if (Data.WinflowsData.EDILocator.Rows.Count > 0)
			{
				// Locator value 76 in the first cell selects the stand-alone EDI layout. Any other
				// value, or an empty EDILocator table, falls through to the RO layout.
				if (Convert.ToInt32(Data.WinflowsData.EDILocator.Rows[0][0]) == 76)
				{
					// The controls are added and positioned only while the panel holds no
					// controls. Later paints of this layout therefore neither add duplicates nor
					// reset these positions.
					if (this.MainPanel.Controls.Count == 0)
					{
						this.MainPanel.Controls.Add(this.btnWaterAnalysis);
						this.MainPanel.Controls.Add(this.btnFeed);
						this.MainPanel.Controls.Add(this.txtProduct);
						this.MainPanel.Controls.Add(this.label6);
						this.MainPanel.Controls.Add(this.btnEDI);
						this.MainPanel.Controls.Add(this.txtSysRecovery);
						this.MainPanel.Controls.Add(this.lblSysRecovery);
						this.btnWaterAnalysis.Left = 25;
						this.btnWaterAnalysis.Top = 130;
						this.btnFeed.Top = 130;
						this.btnFeed.Left = 150;
						this.btnEDI.Left = 300;
						this.btnEDI.Top = 130;
						// The product text box sits 100 px right of the EDI button and 20 px
						// lower. For example, with btnEDI.Left 300 and a width of 120, Right is
						// 420, so the box lands at Left 520 and Top 150.
						this.txtProduct.Left = this.btnEDI.Right + 100;
						this.txtProduct.Top = this.btnEDI.Top + 20;
						this.label6.Left = this.txtProduct.Right + 5;
						this.label6.Top = this.txtProduct.Top;
						this.txtSysRecovery.Top = 230;
						this.lblSysRecovery.Top = 200;
						// The chained assignment aligns both the recovery label and its text box
						// with txtProduct.Left. They are stacked at Top 200 and Top 230.
						this.txtSysRecovery.Left = (this.lblSysRecovery.Left = this.txtProduct.Left);
					}
					// Chain of arrows: water analysis to feed, then feed to EDI. Each arrow is
					// horizontal at the vertical midpoint of the button it leaves.
					float x = this.btnWaterAnalysis.Right;
					float num;
					// Both ends share one y, so the arrow is level. For example, Top 130 with
					// Height 45 gives 130 + 22 = 152, because the division is integer.
					float y = num = (float)(this.btnWaterAnalysis.Top + this.btnWaterAnalysis.Height / 2);
					float x2 = this.btnFeed.Left;
					FreeArrow freeArrow = new FreeArrow(new PointF(x, y), new PointF(x2, num), Color.Black, true, false, null);
					freeArrow.PaintArrow(e.Graphics);
					x = this.btnFeed.Right;
					y = num = (float)(this.btnFeed.Top + this.btnFeed.Height / 2);
					x2 = this.btnEDI.Left;
					freeArrow = new FreeArrow(new PointF(x, y), new PointF(x2, num), Color.Black, true, false, null);
					freeArrow.PaintArrow(e.Graphics);
					x = this.btnEDI.Right;
					y = (num = (float)(this.btnEDI.Top + this.btnEDI.Height / 2));
					// The product arrow is a fixed 200 px long, measured from the EDI button's
					// right edge.
					x2 = x + 200f;
					if (Globals.cmbLanguage == "English")
					{
						freeArrow = new FreeArrow(new PointF(x, y), new PointF(x2, num), Color.Blue, true, true, "  Product");
					}
					else
					{
						freeArrow = new FreeArrow(new PointF(x, y), new PointF(x2, num), Color.Blue, true, true, "  产水");
					}
					freeArrow.PaintArrow(e.Graphics);
					// Concentrate path: a 180 px drop from the centre of the EDI button's bottom
					// edge, then a horizontal run to btnEDI.Right + 200. That is the same x where
					// the product arrow ends, so both outlets line up on the right.
					x = (float)(this.btnEDI.Left + this.btnEDI.Width / 2);
					x2 = x;
					y = (float)this.btnEDI.Bottom;
					num = y + 180f;
					freeArrow = new FreeArrow(new PointF(x, y), new PointF(x2, num), Color.Firebrick, true, false, null);
					freeArrow.PaintArrow(e.Graphics);
					y = num;
					x2 = (float)(this.btnEDI.Right + 200);
					// The label text depends on the language and on EDIRecycle. Only the
					// non-recycle text also names the electrode solution.
					if (Globals.cmbLanguage == "English")
					{
						if (FlowsheetData.EDIRecycle)
						{
							freeArrow = new FreeArrow(new PointF(x, y), new PointF(x2, num), Color.Firebrick, true, true, "EDI Concentrate", true);
						}
						else
						{
							freeArrow = new FreeArrow(new PointF(x, y), new PointF(x2, num), Color.Firebrick, true, true, "EDI Conc. + Electrode Solution", true);
						}
					}
					else if (FlowsheetData.EDIRecycle)
					{
						freeArrow = new FreeArrow(new PointF(x, y), new PointF(x2, num), Color.Firebrick, true, true, "EDI 浓水", true);
					}
					else
					{
						freeArrow = new FreeArrow(new PointF(x, y), new PointF(x2, num), Color.Firebrick, true, true, "EDI 浓水 + 极水", true);
					}
					freeArrow.PaintArrow(e.Graphics);
					// Returning here stops the RO diagram, and the ROClicked handling at the end,
					// from running for this layout.
					return;
				}
			}
			// RO layout, reached when EDILocator is empty or its first value is not 76. It starts
			// with the feed arrows: water analysis to feed, then feed to btnPump, each level at
			// the source button's midpoint.
			float x3 = this.btnWaterAnalysis.Right;
			float endY;
			float y2 = endY = (float)(this.btnWaterAnalysis.Top + this.btnWaterAnalysis.Height / 2);
			float x2_ = this.btnFeed.Left;
			FreeArrow freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
			freeArrow2.PaintArrow(e.Graphics);
			x3 = this.btnFeed.Right;
			y2 = endY = (float)(this.btnFeed.Top + this.btnFeed.Height / 2);
			x2_ = this.btnPump.Left;
			freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
			freeArrow2.PaintArrow(e.Graphics);
			// Product dose arrows hang straight down from the centre of the dose button's bottom
			// edge, starting 2 px above it. The end y comes from GetDoseValue for the matching
			// DoseLocator row.
			if (this.productDoseToolStripButton.Checked)
			{
				// DoseLocator key 2 belongs to productDose and key 1 to product_1Dose. A missing
				// row returns from the whole handler, so nothing after it is drawn and none of the
				// later label, flag or stream updates run for that paint.
				DataRow dataRow = Data.WinflowsData.DoseLocator.Rows.Find(2);
				if (dataRow == null)
				{
					return;
				}
				x2_ = x3 = (float)(this.btnProductDose.Left + this.btnProductDose.Width / 2);
				y2 = (float)(this.btnProductDose.Bottom - 2);
				endY = this.GetDoseValue(dataRow);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null);
				freeArrow2.PaintArrow(e.Graphics);
			}
			if (this.product_1DoseToolStripButton.Checked)
			{
				DataRow dataRow2 = Data.WinflowsData.DoseLocator.Rows.Find(1);
				if (dataRow2 == null)
				{
					return;
				}
				x2_ = x3 = (float)(this.btnProduct1Dose.Left + this.btnProduct1Dose.Width / 2);
				y2 = (float)(this.btnProduct1Dose.Bottom - 2);
				endY = this.GetDoseValue(dataRow2);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null);
				freeArrow2.PaintArrow(e.Graphics);
			}
			// Turbo routing: the feed from btnPump passes through btnTurbo on its way to RO1. The
			// route depends on Globals.TurboOnStage.
			if (this.TurboTSButton.Checked)
			{
                // For TurboOnStage above 1, the first path goes from the pump to RO1's left edge
                // and runs a 4 px stub. It then drops to RO1.Top + 2 × Height, runs left, drops to
                // the turbo midline and enters btnTurbo. The left run stops 60 px left of RO1 for
                // three-pass layouts and 70 px left otherwise.
                if (Globals.TurboOnStage > 1)
                {
                    x3 = (float)this.btnPump.Right;
                    y2 = endY = (float)(this.btnPump.Top + this.btnPump.Height / 2);
                    x2_ = this.btnRO1.Left;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = (float)this.btnRO1.Left;
                    y2 = endY = (float)(this.btnRO1.Top + this.btnRO1.Height / 2);
                    x2_ = x3 + 4f;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    y2 = endY;
                    // RO1.Top + 2 × RO1.Height is one full RO1 height below its bottom. For
                    // example, Top 200 and Height 60 give 320.
                    endY = (float)(this.btnRO1.Top + this.btnRO1.Height * 2);
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    endY = (float)(this.btnRO1.Top + this.btnRO1.Height * 2);
                    y2 = endY;
                    if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                    {
                        x2_ = (float)this.btnRO1.Left - 60;
                    }
                    else
                    {
                        x2_ = (float)this.btnRO1.Left - 70;
                    }
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    y2 = endY;
                    endY = (float)(this.btnTurbo.Top + this.btnTurbo.Height / 2);
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    y2 = endY;
                    x2_ = (float)this.btnTurbo.Left;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, true);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = (float)this.btnTurbo.Right + 15f;
                    // The second path starts half a turbo height above btnTurbo, 15 px right of
                    // it. From there one arrow runs vertically to RO1.Top + Height. Another runs
                    // left to RO1.Left - 35 and then down onto the turbo's top.
                    y2 = this.btnTurbo.Top - this.btnTurbo.Height / 2;
                    endY = (float)(this.btnRO1.Top + this.btnRO1.Height);
                    x2_ = x3;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, true);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    endY = (float)(this.btnTurbo.Top - this.btnTurbo.Height / 2);
                    y2 = endY;
                    x2_ = (float)(this.btnRO1.Left - 35);
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    y2 = endY;
                    endY = (float)this.btnTurbo.Top;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
                    freeArrow2.PaintArrow(e.Graphics);
                }
                else
                {
                    // For TurboOnStage of 1 or less, the pump outlet makes a 4 px stub, drops to
                    // 10 px above btnTurbo and runs left to 12 px left of btnPump. It then drops
                    // to the turbo midline and enters btnTurbo. The return rises from 13 px inside
                    // the turbo's right edge to the pump midline and runs right into RO1.
                    x3 = (float)this.btnPump.Right;
                    y2 = endY = (float)(this.btnPump.Top + this.btnPump.Height / 2);
                    x2_ = x3 + 4f;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    y2 = endY;
                    endY = (float)this.btnTurbo.Top - 10f;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    y2 = endY;
                    x2_ = (float)this.btnPump.Left - 12f;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    y2 = endY;
                    endY = (float)(this.btnTurbo.Top + this.btnTurbo.Height / 2);
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    y2 = endY;
                    x2_ = (float)this.btnTurbo.Left;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, true);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = (float)this.btnTurbo.Right - 13f;
                    y2 = (float)this.btnTurbo.Top;
                    endY = (float)(this.btnPump.Top + this.btnPump.Height / 2);
                    x2_ = x3;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, true);
                    freeArrow2.PaintArrow(e.Graphics);
                    x3 = x2_;
                    y2 = endY;
                    x2_ = (float)this.btnRO1.Left;
                    freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
                    freeArrow2.PaintArrow(e.Graphics);
                }
			}
			else
			{
				// Without a turbo, a single straight arrow joins btnPump to RO1 at the pump's
				// midline.
				x3 = (float)this.btnPump.Right;
				y2 = endY = (float)(this.btnPump.Top + this.btnPump.Height / 2);
				x2_ = (float)this.btnRO1.Left;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
				freeArrow2.PaintArrow(e.Graphics);
			}
			// Single pass: RO1's permeate rises 82 px from its top centre, then turns right to
			// label6's centre + 7, labelled as product.
			if (this.singlePassTSButton.Checked)
			{
				x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2);
				x2_ = x3;
				y2 = (float)this.btnRO1.Top;
				// The 82 px rise puts the product line at btnRO1.Top - 82. The feed bypass ends on
				// that y, and the permeate-recycle gap further down is placed around it.
				endY = y2 - 82f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x2_ = (float)(this.label6.Left + this.label6.Width / 2 + 7);
				y2 = endY;
				if (Globals.cmbLanguage == "English")
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "  Product");
				}
				else
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "  产水");
				}
				freeArrow2.PaintArrow(e.Graphics);
				// With EDI visible, btnEDI is moved here, during painting, to 150 px right of
				// RO1's centre. The new Left is read at once for the concentrate drop, which ends
				// at btnRO1.Bottom + 54.
				if (this.btnEDI.Visible)
				{
					this.btnEDI.Left = this.btnRO1.Left + this.btnRO1.Width / 2 + 150;
					x3 = this.btnEDI.Left + this.btnEDI.Width / 2 + 3;
					x2_ = x3;
					y2 = (float)this.btnEDI.Bottom;
					endY = this.btnRO1.Bottom + 54;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					// With EDIRecycle, the concentrate runs 225 px left and then 72 px up. Without
					// it, the concentrate runs to label5's centre + 60 and carries a text label.
					if (FlowsheetData.EDIRecycle)
					{
						y2 = endY;
						x2_ = x3 - 225f;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = x2_;
						endY = y2 - 72f;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, true);
						freeArrow2.PaintArrow(e.Graphics);
					}
					else
					{
						y2 = endY;
						x2_ = (float)(this.label5.Left + this.label5.Width / 2 + 60);
						if (Globals.cmbLanguage == "English")
						{
							if (FlowsheetData.EDIRecycle)
							{
								freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI Concentrate", true);
							}
							else
							{
								freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI Conc. + Electrode Solution", true);
							}
						}
						else if (FlowsheetData.EDIRecycle)
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI浓水", true);
						}
						else
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI浓水. + 电极溶液", true);
						}
						freeArrow2.PaintArrow(e.Graphics);
					}
				}
			}
			// Two pass: RO1's permeate rises to 5 px below the inter-pass stripper's midline and
			// runs right to label2.Right. It then drops to RO2's midline and enters the interpass
			// pump if that pump is checked, or RO2 directly.
			if (this.twoPassTSButton.Checked)
			{
				x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2);
				y2 = (float)this.btnRO1.Top;
				x2_ = x3;
				endY = (float)(this.btnInterPassStripper.Top + this.btnInterPassStripper.Height / 2 + 5);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				y2 = endY;
				x2_ = (float)this.label2.Right;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				endY = (float)(this.btnRO2.Top + this.btnRO2.Height / 2);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				// When the interpass pump is shown, the first arrow stops at the pump's left edge,
				// and a second arrow joins the pump's right edge to RO2.
				x2_ = (float)(this.interpassPumpTSButton.Checked ? this.btnInterpassPump.Left : this.btnRO2.Left);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null);
				freeArrow2.PaintArrow(e.Graphics);
				if (this.interpassPumpTSButton.Checked)
				{
					x3 = (float)this.btnInterpassPump.Right;
					x2_ = (float)this.btnRO2.Left;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
				y2 = (float)this.btnRO2.Top;
				x2_ = x3;
				// RO2's permeate rises 80 px from its top centre and turns to label6 as the
				// product.
				endY = this.btnRO2.Top - 80;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				x2_ = (float)(this.label6.Left + this.label6.Width / 2 + 7);
				if (Globals.cmbLanguage == "English")
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "Product");
				}
				else
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "产水");
				}
				freeArrow2.PaintArrow(e.Graphics);
				x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
				x2_ = x3;
				y2 = (float)this.btnRO2.Bottom;
				// In percent mode with Recycle2 + Recycle3 equal to 100, the drop stops at
				// RO2.Bottom + 105, the y of the Recycle3 line. The labelled concentrate line is
				// then drawn 32 px lower, at + 137, leaving a gap. Otherwise the drop runs to +
				// 137 and the line starts there. For example, with bottom 300 the drop ends at 405
				// and the line sits at 437, against a drop to 437.
				if (Convert.ToBoolean(Data.WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) + Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100f)
				{
					endY = y2 + 105f;
				}
				else
				{
					endY = y2 + 137f;
				}
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x2_ = (float)(this.label5.Left + this.label5.Width / 2 + 7);
				// The sum is compared with == 100f, so 60 + 40 matches, but a total such as 99.9
				// takes the other branch.
				if (Convert.ToBoolean(Data.WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) + Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100f)
				{
					y2 = endY + 32f;
					endY = y2;
				}
				else
				{
					y2 = endY;
				}
				if (Globals.cmbLanguage == "English")
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "Concentrate", true);
				}
				else
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "浓水", true);
				}
				freeArrow2.PaintArrow(e.Graphics);
				// EDI placement matches single pass but is measured from RO2's centre. The drop
				// still ends at btnRO1.Bottom + 54, and the recycle run goes 465 px left.
				if (this.btnEDI.Visible)
				{
					this.btnEDI.Left = this.btnRO2.Left + this.btnRO2.Width / 2 + 150;
					x3 = this.btnEDI.Left + this.btnEDI.Width / 2 + 3;
					x2_ = x3;
					y2 = (float)this.btnEDI.Bottom;
					endY = this.btnRO1.Bottom + 54;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					if (FlowsheetData.EDIRecycle)
					{
						y2 = endY;
						x2_ = x3 - 465f;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = x2_;
						endY = y2 - 72f;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, true);
						freeArrow2.PaintArrow(e.Graphics);
					}
					else
					{
						y2 = endY;
						x2_ = (float)(this.label5.Left + this.label5.Width / 2 + 50);
						if (Globals.cmbLanguage == "English")
						{
							if (FlowsheetData.EDIRecycle)
							{
								freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI Concentrate", true);
							}
							else
							{
								freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI Conc. + Electrode Solution", true);
							}
						}
						else if (FlowsheetData.EDIRecycle)
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI浓水", true);
						}
						else
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI浓水. + 电极溶液", true);
						}
						freeArrow2.PaintArrow(e.Graphics);
					}
				}
			}
			// Two stage: RO1's permeate is the product, while RO1's concentrate feeds RO2. The
			// lines between the stages are therefore drawn in Firebrick rather than Blue.
			if (this.twoStageTSButton.Checked)
			{
				x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2);
				x2_ = x3;
				y2 = (float)this.btnRO1.Top;
				endY = y2 - 82f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				y2 = endY;
				x2_ = (float)(this.label6.Left + this.label6.Width / 2 + 7);
				if (Globals.cmbLanguage == "English")
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "Product    ");
				}
				else
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "产水    ");
				}
				freeArrow2.PaintArrow(e.Graphics);
				x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2);
				y2 = (float)this.btnRO1.Bottom;
				x2_ = x3;
				endY = y2 + 135f;
				x3 = x2_;
				y2 = endY;
				// The feed into RO2 rises from RO1.Bottom + 135 at btnInterPassStripper.Right +
				// 85. That is where RO1's concentrate line, drawn later, ends for two stage, so
				// the two segments meet.
				x2_ = (float)this.btnInterPassStripper.Right + 85;
				x3 = x2_;
				y2 = endY;
				endY = (float)(this.btnInterpassPump.Top + this.btnInterpassPump.Height / 2);
				if (Globals.cmbLanguage == "English")
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, "Concentrate", false);
				}
				else
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, "浓水", false);
				}
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				// This uses the same pump-or-RO2 choice as two pass: with the interpass pump
				// shown, a second arrow continues from the pump's right edge to RO2.
				x2_ = (float)(this.interpassPumpTSButton.Checked ? this.btnInterpassPump.Left : this.btnRO2.Left);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null);
				freeArrow2.PaintArrow(e.Graphics);
				if (this.interpassPumpTSButton.Checked)
				{
					x3 = (float)this.btnInterpassPump.Right;
					x2_ = (float)this.btnRO2.Left;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
				x2_ = x3;
				y2 = (float)this.btnRO2.Top;
				endY = y2 - 80f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				// RO2's concentrate drops 135 px from its bottom centre and turns to label5's
				// centre + 7, labelled Concentrate.
				x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
				x2_ = x3;
				y2 = (float)this.btnRO2.Bottom;
				endY = y2 + 135f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				y2 = endY;
				x2_ = (float)(this.label5.Left + this.label5.Width / 2 + 7);
				if (Globals.cmbLanguage == "English")
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "Concentrate");
				}
				else
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "浓水");
				}
				freeArrow2.PaintArrow(e.Graphics);
				if (this.btnEDI.Visible)
				{
					this.btnEDI.Left = this.btnRO2.Left + this.btnRO2.Width / 2 + 150;
					x3 = this.btnEDI.Left + this.btnEDI.Width / 2 + 3;
					x2_ = x3;
					y2 = (float)this.btnEDI.Bottom;
					endY = this.btnRO1.Bottom + 54;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					if (FlowsheetData.EDIRecycle)
					{
						y2 = endY;
						x2_ = x3 - 465f;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = x2_;
						endY = y2 - 72f;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, true);
						freeArrow2.PaintArrow(e.Graphics);
					}
					else
					{
						y2 = endY;
						x2_ = (float)(this.label5.Left + this.label5.Width / 2 + 7);
						if (Globals.cmbLanguage == "English")
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI concentrate", true);
						}
						else
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI 浓水", true);
						}
						freeArrow2.PaintArrow(e.Graphics);
					}
				}
			}
			// Three pass, either variant: RO1 to RO2 is drawn as in two pass. RO2's permeate then
			// rises to 4 px below the pre-product stripper's midline and runs right to
			// lblArrRecovery2.Right + 2. It drops to RO3's midline and enters the product pump or
			// RO3.
			if (this.threePassTSButton.Checked || this.threePassInterTSButton.Checked)
			{
				x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2);
				y2 = (float)this.btnRO1.Top;
				x2_ = x3;
				endY = (float)(this.btnInterPassStripper.Top + this.btnInterPassStripper.Height / 2 + 5);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				y2 = endY;
				x2_ = (float)this.label2.Right;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				endY = (float)(this.btnRO2.Top + this.btnRO2.Height / 2);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				x2_ = (float)(this.interpassPumpTSButton.Checked ? this.btnInterpassPump.Left : this.btnRO2.Left);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null);
				freeArrow2.PaintArrow(e.Graphics);
				if (this.interpassPumpTSButton.Checked)
				{
					x3 = (float)this.btnInterpassPump.Right;
					x2_ = (float)this.btnRO2.Left;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
				y2 = (float)this.btnRO2.Top;
				x2_ = x3;
				endY = (float)(this.btnPreProductStripper.Top + this.btnPreProductStripper.Height / 2 + 4);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				x2_ = (float)this.lblArrRecovery2.Right + 2f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				endY = (float)(this.btnRO3.Top + this.btnRO3.Height / 2);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				// With the pre-product pump checked, the arrow stops at btnProductPump and a
				// second one joins the pump's right edge to RO3.
				x2_ = (float)(this.preProductPumpTSButton.Checked ? this.btnProductPump.Left : this.btnRO3.Left);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null);
				freeArrow2.PaintArrow(e.Graphics);
				if (this.preProductPumpTSButton.Checked)
				{
					x3 = (float)this.btnProductPump.Right;
					x2_ = (float)this.btnRO3.Left;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
				x2_ = x3;
				y2 = (float)this.btnRO2.Bottom;
				// RO2's concentrate uses the same 105 or 137 px split as in two pass. The
				// horizontal then ends at RO3's centre x, where RO3's own concentrate drop runs.
				if (Convert.ToBoolean(Data.WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) + Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100f)
				{
					endY = y2 + 105f;
				}
				else
				{
					endY = y2 + 137f;
				}
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				if (Convert.ToBoolean(Data.WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) + Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100f)
				{
					y2 = endY + 32f;
					endY = y2;
				}
				else
				{
					y2 = endY;
				}
				x2_ = (float)(this.btnRO3.Left + this.btnRO3.Width / 2);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, true);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = (float)(this.btnRO3.Left + this.btnRO3.Width / 2);
				y2 = (float)this.btnRO3.Top;
				x2_ = x3;
				endY = this.btnRO3.Top - 80;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				x2_ = (float)(this.label6.Left + this.label6.Width / 2 + 7);
				if (Globals.cmbLanguage == "English")
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, " Product");
				}
				else
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, " 产水");
				}
				freeArrow2.PaintArrow(e.Graphics);
				x3 = (float)(this.btnRO3.Left + this.btnRO3.Width / 2);
				x2_ = x3;
				y2 = (float)this.btnRO3.Bottom;
				// For RO3 the test uses Recycle4 + Recycle5. At 100, the drop stops at + 122 and
				// the labelled line sits 15 px lower, so it is again at + 137.
				if (Convert.ToBoolean(Data.WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) + Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) == 100f)
				{
					endY = y2 + 122f;
				}
				else
				{
					endY = y2 + 137f;
				}
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				if (Convert.ToBoolean(Data.WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) + Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) == 100f)
				{
					y2 = endY + 15f;
					endY = y2;
				}
				else
				{
					y2 = endY;
				}
				x2_ = (float)(this.label5.Left + this.label5.Width / 2 + 7);
				if (Globals.cmbLanguage == "English")
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "Concentrate", true);
				}
				else
				{
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "浓水", true);
				}
				freeArrow2.PaintArrow(e.Graphics);
				if (this.btnEDI.Visible)
				{
					// Here EDI is placed 125 px right of RO3's centre, 25 px closer than in the
					// other layouts, and the recycle run goes 650 px left.
					this.btnEDI.Left = this.btnRO3.Left + this.btnRO3.Width / 2 + 125;
					x3 = this.btnEDI.Left + this.btnEDI.Width / 2 + 0.35f;
					x2_ = x3;
					y2 = (float)this.btnEDI.Bottom;
					endY = this.btnRO1.Bottom + 54;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					if (FlowsheetData.EDIRecycle)
					{
						y2 = endY;
						x2_ = x3 - 650f;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = x2_;
						endY = y2 - 72f;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, true);
						freeArrow2.PaintArrow(e.Graphics);
					}
					else
					{
						y2 = endY;
						x2_ = (float)(this.label5.Left + this.label5.Width / 2 + 7);
						if (Globals.cmbLanguage == "English")
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI Conc.", true);
						}
						else
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, "EDI浓水", true);
						}
						freeArrow2.PaintArrow(e.Graphics);
					}
				}
			}
			// Split flow per RO pass comes from the ROData rows keyed 1 and 2. Whenever the table
			// has rows, row 1 must exist: Find returns null for a missing key, and indexing that
			// result would throw.
			if (Data.WinflowsData.ROData.Rows.Count > 0)
			{
				if (Utilities.GetValue(Data.WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0f)
				{
					// Upstream permeate 1 rises from 10 px inside RO1's left edge to the fixed
					// panel y of 56, then runs right to label6's centre + 7.
					x3 = (float)(this.btnRO1.Left + 10);
					x2_ = x3;
					y2 = (float)this.btnRO1.Top;
					endY = 56f;
					if (Globals.cmbLanguage == "English")
					{
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "    Upstream Perm 1", false);
					}
					else
					{
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "    上游产水 1", false);
					}
					freeArrow2.PaintArrow(e.Graphics);
					// With the feed bypass shown, this line breaks from btnEDI.Right + 4 to
					// btnEDI.Right + 13. The 9 px gap surrounds the bypass vertical drawn at
					// btnEDI.Right + 8.
					if (this.toolStripButton15.Checked)
					{
						x2_ = (float)(this.btnEDI.Right + 4);
						y2 = endY;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = x2_ + 9f;
					}
					x2_ = (float)(this.label6.Left + this.label6.Width / 2 + 7);
					y2 = endY;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, "");
					freeArrow2.PaintArrow(e.Graphics);
					this.label8.Visible = true;
					this.label8.Top = 58;
					// label8's right edge is placed 5 px left of the split-flow line at
					// btnRO1.Left + 10.
					this.label8.Left = this.btnRO1.Left + 10 - 5 - this.label8.Width;
				}
				else
				{
					// With no RO1 split flow, items tied to locator value 46 are dropped. The
					// product stripper is switched off if it sits there, isEDI is cleared for EDI
					// at 46, and stream 50 leaves the mix.
					this.label8.Visible = false;
					if (FlowsheetData.isProductStripper && Data.WinflowsData.StripperLocator.Rows.Count > 0)
					{
						int stripperLocator = Convert.ToInt32(Data.WinflowsData.StripperLocator.Rows[0][0]);
						if (stripperLocator == 46)
						{
							FlowsheetData.isProductStripper = false;
							this.productStripperToolStripButton.Checked = false;
						}
					}
					if (Data.WinflowsData.EDILocator.Rows.Count > 0)
					{
						int ediLocator = Convert.ToInt32(Data.WinflowsData.EDILocator.Rows[0][0]);
						if (ediLocator == 46)
						{
							FlowsheetData.isEDI = false;
						}
					}
					// Stream 50 is removed only when more than one stream is listed, and
					// MixStreams is rebuilt only if more than one stream remains. For example,
					// {50, 12} leaves {12}, and MixStreams stays empty. When FlowSpecification has
					// rows, the single-stream rule further down then empties the list and clears
					// both product-dose flags.
					if (Globals.streams.Count > 1 && Globals.streams.Contains(50))
					{
						Globals.streams.Remove(50);
						Data.WinflowsData.MixStreams.Clear();
						if (Globals.streams.Count > 1)
						{
							foreach (int value in Globals.streams)
							{
								Data.WinflowsData.MixStreams.Rows.Add(new object[] { value });
							}
						}
					}
				}
				DataRow dataRow3 = Data.WinflowsData.ROData.Rows.Find(2);
				if (dataRow3 != null)
				{
					// RO2's split flow is drawn only for two-pass, two-stage and three-pass
					// layouts. Otherwise the same cleanup as for RO1 runs, with locator value 47
					// and stream 53.
					if (Utilities.GetValue(dataRow3["SplitFlow"]) > 0f && (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
					{
						x3 = (float)(this.btnRO2.Left + 10);
						x2_ = x3;
						y2 = (float)this.btnRO2.Top;
						// RO2's upstream line uses the fixed y of 95, below RO1's at 56, so the
						// two horizontals stay apart. label9 sits on the same y.
						endY = 95f;
						if (Globals.cmbLanguage == "English")
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "    Upstream Perm 2", false);
						}
						else
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, "    上游产水 2", false);
						}
						freeArrow2.PaintArrow(e.Graphics);
						if (this.toolStripButton15.Checked)
						{
							x2_ = (float)(this.btnEDI.Right + 4);
							y2 = endY;
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
							freeArrow2.PaintArrow(e.Graphics);
							x3 = x2_ + 9f;
						}
						x2_ = (float)(this.label6.Left + this.label6.Width / 2 + 7);
						y2 = endY;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, "");
						freeArrow2.PaintArrow(e.Graphics);
						this.label9.Visible = true;
						this.label9.Top = 95;
						this.label9.Left = this.btnRO2.Left + 10 - 5 - this.label9.Width;
					}
					else
					{
						this.label9.Visible = false;
						if (FlowsheetData.isProductStripper && Data.WinflowsData.StripperLocator.Rows.Count > 0)
						{
							int stripperLocator = Convert.ToInt32(Data.WinflowsData.StripperLocator.Rows[0][0]);
							if (stripperLocator == 47)
							{
								FlowsheetData.isProductStripper = false;
								this.productStripperToolStripButton.Checked = false;
							}
						}
						if (Data.WinflowsData.EDILocator.Rows.Count > 0)
						{
							int ediLocator = Convert.ToInt32(Data.WinflowsData.EDILocator.Rows[0][0]);
							if (ediLocator == 47)
							{
								FlowsheetData.isEDI = false;
							}
						}
						if (Globals.streams.Count > 1 && Globals.streams.Contains(53))
						{
							Globals.streams.Remove(53);
							Data.WinflowsData.MixStreams.Clear();
							if (Globals.streams.Count > 1)
							{
								foreach (int value2 in Globals.streams)
								{
									Data.WinflowsData.MixStreams.Rows.Add(new object[] { value2 });
								}
							}
						}
					}
				}
			}
			else
			{
				// Without ROData rows, both split-flow labels are hidden.
				this.label9.Visible = false;
				this.label8.Visible = false;
			}
			// Permeate recycle shifts the feed-flow and RO1 permeate-flow labels to make room for
			// the recycle line. When recycle is off, the permeate-flow label returns beside RO1's
			// top centre.
			if (FlowsheetData.isPermeateRecycle)
			{
				this.lblPermeateRec.Visible = true;
				this.lblRO1FeedFlow.Visible = true;
				this.lblPermeateRec.Top = 110;
				// lblPermeateRec's right edge is placed 5 px left of btnRO1.Left + 10.
				this.lblPermeateRec.Left = this.btnRO1.Left + 10 - 5 - this.lblPermeateRec.Width;
				this.lblRO1FeedFlow.Left = this.btnPump.Left - 10;
				this.lblRO1PermFlow.Left = this.btnRO1.Left - 46;
				this.lblRO1PermFlow.Top = this.btnRO1.Top - 55;
			}
			else
			{
				this.lblPermeateRec.Visible = false;
				this.lblRO1FeedFlow.Left = this.btnPump.Left - 23;
				this.lblRO1PermFlow.Left = this.btnRO1.Left + this.btnRO1.Width / 2 + 15;
				this.lblRO1PermFlow.Top = this.btnRO1.Top - 20;
			}
			if (Data.WinflowsData.ROData.Rows.Count > 0)
			{
				// Bypass permeate 1 starts 32 px inside RO1's left edge and 15 px below its top.
				// It rises to y 56, like the upstream line, runs to label6, and breaks around the
				// feed bypass in the same way.
				if (Utilities.GetValue(Data.WinflowsData.ROData.Rows.Find(1)["SplitProduct"]) > 0f)
				{
					x3 = (float)(this.btnRO1.Left + 32);
					x2_ = x3;
					y2 = (float)(this.btnRO1.Top + 15);
					endY = 56f;
					if (Globals.cmbLanguage == "English")
					{
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, " ByPass Perm 1", false);
					}
					else
					{
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, " 产水1勾兑", false);
					}
					freeArrow2.PaintArrow(e.Graphics);
					if (this.toolStripButton15.Checked)
					{
						x2_ = (float)(this.btnEDI.Right + 4);
						y2 = endY;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = x2_ + 9f;
					}
					x2_ = (float)(this.label6.Left + this.label6.Width / 2 + 7);
					y2 = endY;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, " ");
					freeArrow2.PaintArrow(e.Graphics);
					this.label11.Visible = true;
					this.label11.Top = 58;
					this.label11.Left = this.btnRO1.Left + 10 - 5 - this.label8.Width;
				}
				else
				{
					this.label11.Visible = false;
				}
				DataRow dataRow4 = Data.WinflowsData.ROData.Rows.Find(2);
				if (dataRow4 != null)
				{
					// Bypass permeate 2 is drawn only for the multi-RO layouts. It rises from RO2
					// to y 95, and label12 is placed on that y.
					if (Utilities.GetValue(dataRow4["SplitProduct"]) > 0f && (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
					{
						x3 = (float)(this.btnRO2.Left + 32);
						x2_ = x3;
						y2 = (float)(this.btnRO2.Top + 15);
						endY = 95f;
						if (Globals.cmbLanguage == "English")
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, " ByPass Perm 2", false);
						}
						else
						{
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, true, " 产水2勾兑", false);
						}
						freeArrow2.PaintArrow(e.Graphics);
						if (this.toolStripButton15.Checked)
						{
							x2_ = (float)(this.btnEDI.Right + 4);
							y2 = endY;
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
							freeArrow2.PaintArrow(e.Graphics);
							x3 = x2_ + 9f;
						}
						x2_ = (float)(this.label6.Left + this.label6.Width / 2 + 7);
						y2 = endY;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, "");
						freeArrow2.PaintArrow(e.Graphics);
						this.label12.Visible = true;
						this.label12.Top = 95;
						this.label12.Left = this.btnRO2.Left + 10 - 5 - this.label9.Width;
					}
					else
					{
						this.label12.Visible = false;
					}
				}
			}
			else
			{
				this.label11.Visible = false;
				this.label12.Visible = false;
			}
			// RO1's concentrate starts at the centre of its bottom edge. Its route depends on
			// which energy-recovery button is checked.
			x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2);
			y2 = (float)this.btnRO1.Bottom;
			x2_ = x3;
			// With no ERI, turbo or Pelton checked, the concentrate drops 135 px straight down.
			if (!this.ERITSButton.Checked && !this.TurboTSButton.Checked && !this.PeltonTSButton.Checked)
			{
				endY = y2 + 135f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
			}
			else if (!this.ERITSButton.Checked)
			{
				endY = (float)(this.btnERI.Top + 5);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				x3 = x2_;
				x2_ = (float)(this.TurboTSButton.Checked ? this.btnTurbo.Right : this.btnPelton.Right);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, true);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = (float)(this.btnERI.Bottom - 5);
				endY = y2;
				x3 = x2_;
				x2_ = (float)(this.btnRO1.Left + this.btnRO1.Width / 2);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, true);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				y2 = endY;
				endY = y2 + 61f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
			}
			else if (Data.WinflowsData.ERDLocator.Rows.Count > 0)
			{
				endY = (float)(this.btnERI.Top + 5);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				x3 = x2_;
				x2_ = (float)this.btnERI.Right;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, true);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = (float)(this.btnERI.Bottom - 5);
				endY = y2;
				x3 = x2_;
				x2_ = (float)(this.btnRO1.Left + this.btnRO1.Width / 2);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, true);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				y2 = endY;
				endY = y2 + 61f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
			}
			else
			{
				endY = y2 + 135f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
			}
			x3 = x2_;
			y2 = endY;
			// The concentrate horizontal ends at label5 for single stage, at
			// btnInterPassStripper.Right + 85 for two stage (meeting the rise into RO2), and at
			// RO2's centre x otherwise. isSingleStage is passed as the fifth argument, so that
			// flag varies with the layout.
			if (FlowsheetData.isSingleStage)
			{
				x2_ = (float)(this.label5.Left + this.label5.Width / 2 + 7);
			}
			else if (FlowsheetData.isTwoStage)
			{
                x2_ = (float)this.btnInterPassStripper.Right + 85;
            }
			else
			{
				x2_ = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
			}
			if (Globals.cmbLanguage == "English")
			{
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, FlowsheetData.isSingleStage, "Concentrate");
			}
			else
			{
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, FlowsheetData.isSingleStage, "浓水");
			}
			freeArrow2.PaintArrow(e.Graphics);
			// From here to the end of this block, everything runs only when FlowSpecification has
			// rows. That includes the recycles, feed bypass, dosing arrows, stream syncing and the
			// ERI and Pelton lines.
			if (Data.WinflowsData.FlowSpecification.Rows.Count > 0)
			{
				// A recycle label is hidden when its value is zero and shown again below only when
				// its recycle line is drawn.
				if (Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle"]) == 0f)
				{
					this.lblRecycle1Flow.Visible = false;
				}
				if (Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 0f)
				{
					this.lblRecycle3Flow.Visible = false;
				}
				// The RO1 concentrate recycle runs at RO1.Bottom + 135, the end of the plain
				// concentrate drop, left to btnFeedStripper.Right + 40. It then turns to the pump
				// midline.
				if (Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle"]) > 0f)
				{
					this.lblRecycle1Flow.Visible = true;
					x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2);
					y2 = (float)this.btnRO1.Bottom + 135;
					endY = y2;
					x2_ = (float)this.btnFeedStripper.Right + 40;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = x2_;
					y2 = endY;
					endY = (float)(this.btnPump.Top + this.btnPump.Height / 2);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				// RO2's concentrate recycle runs at RO2.Bottom + 50 to 13 px left of the interpass
				// pump, then into the pump's midline.
				if (Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle2"]) > 0f && (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
				{
					x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
					y2 = (float)this.btnRO2.Bottom + 50;
					endY = y2;
					x2_ = this.btnInterpassPump.Left - 13;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = x2_;
					y2 = endY;
					endY = (float)(this.btnInterpassPump.Top + this.btnInterpassPump.Height / 2);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				// Recycle3 runs at RO2.Bottom + 105 back to the feed pump. It is split at RO1's
				// centre, with one arrow ending at + 5 and the next starting at - 5. The 10 px gap
				// sits where RO1's concentrate drop runs. The line then turns at
				// btnFeedStripper.Right + 30 to the pump midline.
				if (Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0f && (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
				{
					this.lblRecycle3Flow.Visible = true;
					x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
					y2 = (float)this.btnRO2.Bottom + 105;
					endY = y2;
					x2_ = (float)(this.btnRO1.Left + this.btnRO1.Width / 2 + 5);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2 - 5);
					x2_ = (float)this.btnFeedStripper.Right + 30;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = x2_;
					y2 = endY;
					endY = (float)(this.btnPump.Top + this.btnPump.Height / 2);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				// Recycle4 returns RO3's concentrate at RO3.Bottom + 50 to 20 px left of the
				// product pump, then into the pump's midline.
				if (Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle4"]) > 0f && (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
				{
					x3 = (float)(this.btnRO3.Left + this.btnRO3.Width / 2);
					y2 = (float)this.btnRO3.Bottom + 50;
					endY = y2;
					x2_ = (float)this.btnProductPump.Left - 20;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = x2_;
					y2 = endY;
					endY = (float)(this.btnProductPump.Top + this.btnProductPump.Height / 2);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				// Recycle5 runs at RO3.Bottom + 120. In three-pass-inter it ends 30 px left of the
				// interpass pump; otherwise it goes back toward the feed, 20 px right of
				// btnFeedStripper. Each pass over RO2's or RO1's centre x is broken into a 10 px
				// gap. The gap at RO2 is left out when Recycle3 is 100 in percent mode.
				if (Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0f && (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
				{
					x3 = (float)(this.btnRO3.Left + this.btnRO3.Width / 2);
					y2 = (float)this.btnRO3.Bottom + 120;
					endY = y2;
					if (FlowsheetData.isThreePassInter)
					{
						if (Convert.ToBoolean(Data.WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100f)
						{
							x2_ = (float)this.btnInterpassPump.Left - 30;
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
							freeArrow2.PaintArrow(e.Graphics);
						}
						else
						{
							x2_ = (float)(this.btnRO2.Left + this.btnRO2.Width / 2 + 5);
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
							freeArrow2.PaintArrow(e.Graphics);
							x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2);
							x2_ = (float)this.btnInterpassPump.Left - 30;
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
							freeArrow2.PaintArrow(e.Graphics);
						}
					}
					else if (Convert.ToBoolean(Data.WinflowsData.FlowSpecification.Rows[0]["isRecyclePercent"]) && Utilities.GetValue(Data.WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) == 100f)
					{
						x2_ = (float)(this.btnRO1.Left + this.btnRO1.Width / 2 + 5);
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2 - 5);
						x2_ = (float)this.btnFeedStripper.Right + 20;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
						freeArrow2.PaintArrow(e.Graphics);
					}
					else
					{
						x2_ = (float)(this.btnRO2.Left + this.btnRO2.Width / 2 + 5);
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = (float)(this.btnRO2.Left + this.btnRO2.Width / 2 - 5);
						x2_ = (float)(this.btnRO1.Left + this.btnRO1.Width / 2 + 5);
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = (float)(this.btnRO1.Left + this.btnRO1.Width / 2 - 5);
						x2_ = (float)this.btnFeedStripper.Right + 20;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, true, null, false);
						freeArrow2.PaintArrow(e.Graphics);
					}
					x3 = x2_;
					y2 = endY;
					// For three-pass-inter, the turn toward the interpass pump draws 10 px, skips
					// 10 px, then continues to the pump midline. For example, from y 500 it draws
					// 500 to 490, resumes at 480 and draws to the midline.
					if (FlowsheetData.isThreePassInter)
					{
						endY = y2 - 10f;
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						y2 = endY - 10f;
						endY = (float)(this.btnInterpassPump.Top + this.btnInterpassPump.Height / 2);
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null);
						freeArrow2.PaintArrow(e.Graphics);
					}
					else
					{
						endY = (float)(this.btnPump.Top + this.btnPump.Height / 2);
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Firebrick, true, false, null);
						freeArrow2.PaintArrow(e.Graphics);
					}
				}
				// Feed bypass: from the centre of btnFeed's top up to the fixed y of 38, labelled,
				// across to btnEDI.Right + 8, then down to btnRO1.Top - 82, the product line's y.
				if (this.toolStripButton15.Checked)
				{
					x3 = (float)(this.btnFeed.Right - this.btnFeed.Width / 2);
					x2_ = x3;
					y2 = (float)this.btnFeed.Top;
					endY = 38f;
					if (Globals.cmbLanguage == "English")
					{
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, true, "Feed Bypass", false);
					}
					else
					{
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, true, "进水勾兑", false);
					}
					freeArrow2.PaintArrow(e.Graphics);
					// When DoseLocator row 1 or row 2 holds locator value 46 or 47, the horizontal
					// stops at btnProductStripper.Right + 1 and resumes 9 px further on, leaving a
					// gap.
					if (Data.WinflowsData.DoseLocator.Rows.Count > 0)
					{
						DataRow dataRow5 = Data.WinflowsData.DoseLocator.Rows.Find(1);
						if (dataRow5 != null && (Convert.ToInt32(dataRow5[0]) == 46 || Convert.ToInt32(dataRow5[0]) == 47))
						{
							x3 = x2_;
							// Right - 2 + 8 - 5 works out to Right + 1.
							x2_ = (float)(this.btnProductStripper.Right - 2 + 8 - 5);
							y2 = endY;
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
							freeArrow2.PaintArrow(e.Graphics);
							x2_ += 9f;
						}
						dataRow5 = Data.WinflowsData.DoseLocator.Rows.Find(2);
						if (dataRow5 != null && (Convert.ToInt32(dataRow5[0]) == 46 || Convert.ToInt32(dataRow5[0]) == 47))
						{
							x3 = x2_;
							x2_ = (float)(this.btnProductStripper.Right - 2 + 8 - 5);
							y2 = endY;
							freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
							freeArrow2.PaintArrow(e.Graphics);
							x2_ += 9f;
						}
					}
					x3 = x2_;
					y2 = endY;
					x2_ = (float)(this.btnEDI.Right + 8);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = x2_;
					y2 = endY;
					endY = (float)(this.btnRO1.Top - 82);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				// Feed pre-dose and after-dose arrows drop from the centre of the dose button's
				// bottom edge to the feed midline.
				if (this.feedPreDoseToolStripButton.Checked)
				{
					x3 = (float)(this.btnFeedPreDose.Left + this.btnFeedPreDose.Width / 2);
					y2 = (float)this.btnFeedPreDose.Bottom;
					x2_ = x3;
					endY = (float)(this.btnFeed.Top + this.btnFeed.Height / 2);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				if (this.feedAfterDoseToolStripButton.Checked)
				{
					x3 = (float)(this.btnFeedAfterDose.Left + this.btnFeedAfterDose.Width / 2);
					y2 = (float)this.btnFeedAfterDose.Bottom;
					x2_ = x3;
					endY = (float)(this.btnFeed.Top + this.btnFeed.Height / 2);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				// The CF arrow follows the same pattern, from btnCF's bottom centre to the feed
				// midline.
				if (this.CFTSButton.Checked)
				{
					x3 = (float)(this.btnCF.Left + this.btnCF.Width / 2);
					y2 = (float)this.btnCF.Bottom;
					x2_ = x3;
					endY = (float)(this.btnFeed.Top + this.btnFeed.Height / 2);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				if (this.UFButton.Checked)
				{
					// lblUF is placed near the feed: x = btnWaterAnalysis.Right + btnFeed.Left / 2
					// - 40, 10 px above btnFeed. For example, Right 125 and Left 150 give 125 + 75
					// - 40 = 160.
					this.lblUF.Location = new Point(this.btnWaterAnalysis.Right + this.btnFeed.Left / 2 - 40, this.btnFeed.Top - 10);
				}
				// Whenever MixStreams has rows, Globals.streams is reloaded from it on every
				// paint, so the table decides the list.
				if (Data.WinflowsData.MixStreams.Rows.Count > 0)
				{
					Globals.streams.Clear();
					foreach (object obj in Data.WinflowsData.MixStreams.Rows)
					{
						DataRow dataRow6 = (DataRow)obj;
						Globals.streams.Add(dataRow6[0]);
					}
				}
				// A single stream is not treated as a mix: both product-dose flags are cleared and
				// the list is emptied.
				if (Globals.streams.Count == 1)
				{
					FlowsheetData.isProduct1Dose = false;
					FlowsheetData.isProductDose = false;
					Globals.streams.Clear();
				}
				// Dosing arrows into the interpass and product pumps are Firebrick for two stage,
				// matching the concentrate line into RO2, and Blue otherwise.
				if (this.interpassDosingTSButton.Checked)
				{
					x3 = (x2_ = (float)(this.btnInterpassDosing.Left + this.btnInterpassDosing.Width / 2));
					y2 = (float)(this.btnInterpassDosing.Bottom - 2);
					endY = (float)(this.btnInterpassPump.Top + this.btnInterpassPump.Height / 2 - 1);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), this.twoStageTSButton.Checked ? Color.Firebrick : Color.Blue, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				if (this.preProductDoseToolStripButton.Checked)
				{
					x3 = (x2_ = (float)(this.btnPreProductDosing.Left + this.btnPreProductDosing.Width / 2));
					y2 = (float)(this.btnPreProductDosing.Bottom - 2);
					endY = (float)(this.btnProductPump.Top + this.btnProductPump.Height / 2 - 1);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), this.twoStageTSButton.Checked ? Color.Firebrick : Color.Blue, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				// The Argo analyzer arrow drops from 2 px above its button's bottom centre to the
				// feed midline.
				if (this.argoAnalyzerToolStripButton.Checked)
				{
					x3 = (float)(this.btnArgoAnalyzer.Left + this.btnArgoAnalyzer.Width / 2);
					y2 = (float)this.btnArgoAnalyzer.Bottom - 2f;
					x2_ = x3;
					endY = (float)(this.btnFeed.Top + this.btnFeed.Height / 2);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null);
					freeArrow2.PaintArrow(e.Graphics);
				}
				// ERI loop, drawn only with ERDLocator rows: from 12 px left of the pump at its
				// midline down to btnERI.Bottom - 5, into btnERI's left edge, then out at
				// btnERI.Top + 10 to the pump's left x. It then rises 25 px, crosses to
				// btnPump.Right + 5 and turns into the pump midline.
				if (Data.WinflowsData.ERDLocator.Rows.Count > 0 && this.ERITSButton.Checked)
				{
					x3 = (float)(this.btnPump.Left - 12);
					y2 = (float)(this.btnPump.Top + this.btnPump.Height / 2);
					x2_ = x3;
					endY = (float)(this.btnERI.Bottom - 5);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					y2 = endY;
					x3 = x2_;
					x2_ = (float)this.btnERI.Left;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, true);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = (float)this.btnERI.Left;
					x2_ = (float)this.btnPump.Left;
					y2 = (float)(this.btnERI.Top + 10);
					endY = y2;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = x2_;
					y2 = endY;
					endY -= 25f;
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = x2_;
					y2 = endY;
					x2_ = (float)(this.btnPump.Right + 5);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, false);
					freeArrow2.PaintArrow(e.Graphics);
					x3 = x2_;
					y2 = endY;
					endY = (float)(this.btnPump.Top + this.btnPump.Height / 2);
					freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Black, true, false, null, true);
					freeArrow2.PaintArrow(e.Graphics);
				}
				// Pelton draws a 9 px black bar with DrawLine rather than FreeArrow. It sits 9.5
				// px inside btnERI's left edge and runs from btnERI's top to the pump's bottom.
				if (this.PeltonTSButton.Checked)
				{
					x3 = (x2_ = (float)this.btnERI.Left + 9.5f);
					y2 = (float)this.btnERI.Top;
					endY = (float)this.btnPump.Bottom;
					e.Graphics.DrawLine(new Pen(Color.Black, 9f), new PointF(x3, y2), new PointF(x2_, endY));
				}
			}
			// Permeate recycle leaves RO1's top 5 px inside its right edge. It rises 78 px, skips
			// 7 px, rises 30 px more, runs across to btnCF.Right + 5 and turns to the pump
			// midline. The skipped span, from RO1.Top - 78 to RO1.Top - 85, surrounds the product
			// line at RO1.Top - 82.
			if (FlowsheetData.isPermeateRecycle)
			{
				x3 = (float)this.btnRO1.Right - 5f;
				x2_ = x3;
				y2 = (float)this.btnRO1.Top;
				endY = y2 - 78f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY - 7f;
				endY = y2 - 30f;
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				y2 = endY;
				if (Data.WinflowsData.ROData.Rows.Count > 0)
				{
					// With RO1 split flow, the horizontal is broken between RO1.Left + 7 and
					// RO1.Left + 14, around the upstream-permeate vertical at RO1.Left + 10.
					if (Utilities.GetValue(Data.WinflowsData.ROData.Rows.Find(1)["SplitFlow"]) > 0f)
					{
						x2_ = (float)(this.btnRO1.Left + 14);
						freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
						freeArrow2.PaintArrow(e.Graphics);
						x3 = x2_ - 7f;
						x2_ = (float)(this.btnCF.Right + 5);
					}
					else
					{
						x2_ = (float)(this.btnCF.Right + 5);
					}
				}
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, false);
				freeArrow2.PaintArrow(e.Graphics);
				x3 = x2_;
				y2 = endY;
				endY = (float)(this.btnPump.Top + this.btnPump.Height / 2);
				freeArrow2 = new FreeArrow(new PointF(x3, y2), new PointF(x2_, endY), Color.Blue, true, false, null, true);
				freeArrow2.PaintArrow(e.Graphics);
			}
			e.Dispose();
			// After all drawing, a pending ROClicked triggers SetBoostPressureIcons once and then
			// resets the flag, so later paints skip it. The early returns above skip this step.
			if (this.ROClicked)
			{
				this.SetBoostPressureIcons();
				this.ROClicked = false;
			}
		}
	}
}
