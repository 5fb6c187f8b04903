/*
 * Lays out, draws and runs a menu system built from interfaces of nested components that handlers
 * load elsewhere. Draw2D draws backgrounds, borders, check and radio marks, images and list
 * highlights. DrawText draws captions and item text in a second pass. CheckEvents tests the mouse
 * against the same boxes and runs a clicked component's event list through DoEventCommand, which
 * maps command strings to changes in interfaces, selections, game state and settings. Each box
 * comes from the parent panel's box plus alignment, margins and size. The vecStart, vecEnd and
 * UseStyle fields are overwritten for each component, so every step reads them only after a
 * calculation has set them for that component.
 */
using System;
using System.Collections.Generic;
using Game.BO;
using Game.Handlers;
using MTV3D65;

namespace Game
{
    /// <summary>
    /// Holds no interface data of its own: each public pass receives the handlers and state objects
    /// it reads and changes, and keeps only per-component scratch values in its fields between
    /// steps.
    /// </summary>
    public class GISS
    {
        #region Attributes

        /// <summary>
        /// Top-left corner of the component being handled. The box calculation sets it, and
        /// CalculateComponentTextVectors overwrites it with a text anchor. It has no meaning from
        /// one component to the next.
        /// </summary>
        private TV_2DVECTOR vecStart;
        /// <summary>
        /// Bottom-right corner of the current component's box. It is written by
        /// CalculateComponent2DVectors, the event checks and the list code.
        /// CalculateComponentTextVectors leaves it untouched, so after a text calculation it may
        /// still belong to an earlier box unless it is recalculated.
        /// </summary>
        private TV_2DVECTOR vecEnd;
        /// <summary>
        /// Style in force for the component being drawn or tested. Every draw and text method
        /// replaces it through GetStyleByName before reading colours or font IDs from it.
        /// </summary>
        private StyleBO UseStyle;
        /// <summary>
        /// Result of the latest mouse test in the Check*Events methods, read only right after it is
        /// set.
        /// </summary>
        private bool IsOverButton;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts all three scratch fields with fresh objects, so UseStyle is not null before the
        /// first style lookup replaces it.
        /// </summary>
        public GISS()
        {
            this.vecStart = new TV_2DVECTOR();
            this.vecEnd = new TV_2DVECTOR();
            this.UseStyle = new StyleBO();
        }

        #endregion

        #region Draw 2D

        /// <summary>
        /// First pass of a frame. It goes through interfaces in list order, so anything a later
        /// interface draws lands over an earlier interface's drawing.
        /// </summary>
        public void Draw2D(Core _Core, InterfaceHandler _InterfaceHandler, InputHandler _InputHandler, TextureHandler _TextureHandler, TV_2DVECTOR ScreenSize)
        {
            for (int x = 0; x < _InterfaceHandler.lstInterfaces.Count; x++)
            {
                if (_InterfaceHandler.lstInterfaces[x].Visible)
                {
                    this.DrawInterface2D(_Core, _InterfaceHandler, _InputHandler, _TextureHandler, ScreenSize, _InterfaceHandler.lstInterfaces[x]);
                }
            }
        }

        /// <summary>
        /// Draws one interface's components in list order, so a panel listed before its children is
        /// painted first and its children appear on top of it.
        /// </summary>
        private void DrawInterface2D(Core _Core, InterfaceHandler _InterfaceHandler, InputHandler _InputHandler, TextureHandler _TextureHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface)
        {
            for (int i = 0; i < _Interface.lstComponents.Count; i++)
            {
                // The list holds components typed more loosely than InterfaceComponentBO, so this
                // cast throws InvalidCastException for any element that is not one.
                InterfaceComponentBO _InterfaceComponent = (InterfaceComponentBO)_Interface.lstComponents[i];

                // A component is skipped when it is hidden itself or when the interface reports
                // its parent panel as not visible.
                if (_InterfaceComponent.Visible && _Interface.GetComponentParentVisibility(_InterfaceComponent.ParentPanelID))
                {
                    this.DrawComponent2D(_Core, _InterfaceHandler, _InputHandler, _TextureHandler, ScreenSize, _Interface, _InterfaceComponent);
                }
            }
        }

        /// <summary>
        /// Draws one component's box in layers: background colour or texture, then border, then the
        /// type-specific part. Each layer overdraws the ones before it.
        /// </summary>
        private void DrawComponent2D(Core _Core, InterfaceHandler _InterfaceHandler, InputHandler _InputHandler, TextureHandler _TextureHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, InterfaceComponentBO _InterfaceComponent)
        {
            // The box has to be known first: ChooseComponentStyle hit-tests the mouse against
            // vecStart and vecEnd, and every drawing call below reads them.
            this.CalculateComponent2DVectors(ScreenSize, _InterfaceComponent, _Interface);
            this.ChooseComponentStyle(_Core, _InterfaceComponent, _InterfaceHandler, _InputHandler);

            float ComponentWidth = _InterfaceComponent.Width;
            if (ComponentWidth == -1)
            {
                // A fill width is the box's width plus the right margin, which the tiling below
                // takes off again.
                ComponentWidth = this.vecEnd.x - this.vecStart.x + _InterfaceComponent.RightMargin;
            }

            // With a background texture, the style's background colour is drawn only when it has
            // some opacity, and the texture then goes on top of it.
            if (_InterfaceComponent.BackgroundTextureName != null)
            {
                if (this.UseStyle.BackgroundColor.a > 0)
                {
                    TV_COLOR color = this.UseStyle.BackgroundColor;
                    _Core.ScreenTv.Draw_FilledBox(this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y, _Core.Globals.RGBA(color.r, color.g, color.b, color.a));
                }

                // A repeat value of exactly "x" tiles the texture across the box at its native
                // width. Any other value stretches one copy over the whole box.
                if (_InterfaceComponent.BackgroundRepeat == "x")
                {
                    int TextureWidth = _TextureHandler.TexFactory.GetTextureInfo(_TextureHandler.lstTextureCollection_Interface[0].GetTextureByName(_InterfaceComponent.BackgroundTextureName)).Width;
                    // Number of whole tiles, truncated. For example, a fill box 190 wide with a
                    // right margin of 10 gives ComponentWidth 200. Then (200 - 10) / 64 = 2.97, so
                    // 2 tiles are drawn at offsets 0 to 63 and 64 to 127.
                    int Repeat = (int)((ComponentWidth - (int)_InterfaceComponent.RightMargin) / TextureWidth);
                    for (int x = 0; x < Repeat; x++)
                    {
                        _Core.ScreenTv.Draw_Texture(_TextureHandler.lstTextureCollection_Interface[0].GetTextureByName(_InterfaceComponent.BackgroundTextureName), this.vecStart.x + (TextureWidth * x), this.vecStart.y, this.vecStart.x + (TextureWidth * (x + 1)) - 1,this.vecEnd.y);
                    }
                    // Covers the remainder with one partial tile. Continuing the example, 190 >
                    // 128, so one more tile is drawn from offset 128 to 128 + 62 = 190, which
                    // reaches the box's right edge.
                    if (ComponentWidth - _InterfaceComponent.RightMargin > TextureWidth * Repeat)
                    {
                        _Core.ScreenTv.Draw_Texture(_TextureHandler.lstTextureCollection_Interface[0].GetTextureByName(_InterfaceComponent.BackgroundTextureName), this.vecStart.x + (TextureWidth * Repeat), this.vecStart.y, (this.vecStart.x + (TextureWidth * Repeat)) + ((ComponentWidth - _InterfaceComponent.RightMargin) - (TextureWidth * Repeat)),this.vecEnd.y);
                    }
                }
                else
                {
                    // Without tiling, the texture is scaled to fill the whole box.
                    _Core.ScreenTv.Draw_Texture(_TextureHandler.lstTextureCollection_Interface[0].GetTextureByName(_InterfaceComponent.BackgroundTextureName), this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y);
                }
            }
            else
            {
                // Without a texture, the filled box is drawn whatever the colour's alpha, so a
                // style with alpha 0 gives an invisible background.
                TV_COLOR color = this.UseStyle.BackgroundColor;
                _Core.ScreenTv.Draw_FilledBox(this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y, _Core.Globals.RGBA(color.r, color.g, color.b, color.a));
            }

            // The border is drawn over the background in the style's border colour.
            if (_InterfaceComponent.BorderVisible && this.UseStyle != null)
            {
                TV_COLOR color = this.UseStyle.BorderColor;
                _Core.ScreenTv.Draw_Box(this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y, _Core.Globals.RGBA(color.r, color.g, color.b, color.a));
            }
            // Only these four types have extra 2D drawing. Buttons, labels and text boxes get
            // their content from the DrawText pass.
            if (_InterfaceComponent is RadioButtonBO)
            {
                this.DrawRadioButton2D(_Core, _InterfaceHandler, _InputHandler, _TextureHandler, ScreenSize, _Interface, (RadioButtonBO)_InterfaceComponent);
            }
            else if (_InterfaceComponent is CheckboxBO)
            {
                this.DrawCheckBox2D(_Core, _InterfaceHandler, _InputHandler, _TextureHandler, ScreenSize, _Interface, (CheckboxBO)_InterfaceComponent);
            }
            else if (_InterfaceComponent is ListBO)
            {
                this.DrawList2D(_Core, _InterfaceHandler, _InputHandler, _TextureHandler, ScreenSize, _Interface, (ListBO)_InterfaceComponent);
            }
            else if (_InterfaceComponent is ImageBO)
            {
                this.DrawImage2D(_Core, _InterfaceHandler, _InputHandler, _TextureHandler, ScreenSize, _Interface, (ImageBO)_InterfaceComponent);
            }
        }

        /// <summary>
        /// Highlights selected list rows with a grey bar. Row height comes from a sample string
        /// rather than from the items, so all rows are the same height.
        /// </summary>
        private void DrawList2D(Core _Core, InterfaceHandler _InterfaceHandler, InputHandler _InputHandler, TextureHandler _TextureHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, ListBO _List)
        {
            // Height of the text "abc" in the list style's font. CheckListItemEvents uses the same
            // measure, so the highlighted rows line up with the clickable rows.
            float ItemHeight = this.GetTextHeight(_Core, "abc", this.UseStyle.Font.ID);
            this.CalculateComponentTextVectors(ScreenSize, _List, _Interface, "abc", "left", this.GetTextWidth(_Core, "abc", this.UseStyle.Font.ID), this.GetTextHeight(_Core, "abc", this.UseStyle.Font.ID));
            // A left-aligned text calculation sets vecStart to the list's own top-left corner.
            // vecEnd is then taken again from the full box so that each bar reaches the list's
            // right edge.
            this.vecEnd = this.CalculateComponentEndPosition(ScreenSize, _List, _Interface);
            for (int x = 0; x < _List.lstItems.Count; x++)
            {
                // Row x runs from start.y + x * height + TopPadding to one row lower. For example,
                // with height 12 and TopPadding 4, row 2 spans offsets 28 to 40.
                if (_List.lstItems[x].Selected)
                {
                    _Core.ScreenTv.Draw_FilledBox(this.vecStart.x + _List.LeftPadding, this.vecStart.y + (ItemHeight * x) + _List.TopPadding, this.vecEnd.x, this.vecStart.y + (ItemHeight * (x + 1)) + _List.TopPadding, _Core.Globals.RGBA(0.5f, 0.5f, 0.5f, 1));
                }
            }
        }

        /// <summary>
        /// Relies on vecStart and vecEnd, which DrawComponent2D set just before this call, and
        /// stretches the named image over the whole box.
        /// </summary>
        private void DrawImage2D(Core _Core, InterfaceHandler _InterfaceHandler, InputHandler _InputHandler, TextureHandler _TextureHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, ImageBO _Image)
        {
            _Core.ScreenTv.Draw_Texture(_TextureHandler.lstTextureCollection_Interface[0].GetTextureByName(_Image.ImageName), this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y);
        }

        /// <summary>
        /// Draws the checked or unchecked texture in a fixed 13 by 12 area at the box's top-left
        /// corner, whatever the box size. The caption is placed 20 pixels to the right by
        /// DrawRadioButtonText.
        /// </summary>
        private void DrawRadioButton2D(Core _Core, InterfaceHandler _InterfaceHandler, InputHandler _InputHandler, TextureHandler _TextureHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, RadioButtonBO _RadioButton)
        {
            if (_RadioButton.Selected)
            {
                _Core.ScreenTv.Draw_Texture(_TextureHandler.lstTextureCollection_Interface[0].GetTextureByName(_RadioButton.CheckedTextureName), this.vecStart.x, this.vecStart.y, this.vecStart.x + 13, this.vecStart.y + 12);
            }
            else
            {
                _Core.ScreenTv.Draw_Texture(_TextureHandler.lstTextureCollection_Interface[0].GetTextureByName(_RadioButton.UncheckedTextureName), this.vecStart.x, this.vecStart.y, this.vecStart.x + 13, this.vecStart.y + 12);
            }
        }

        /// <summary>
        /// Same as the radio button, but the fixed area is 13 by 13.
        /// </summary>
        private void DrawCheckBox2D(Core _Core, InterfaceHandler _InterfaceHandler, InputHandler _InputHandler, TextureHandler _TextureHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, CheckboxBO _CheckBox)
        {
            if (_CheckBox.Selected)
            {
                _Core.ScreenTv.Draw_Texture(_TextureHandler.lstTextureCollection_Interface[0].GetTextureByName(_CheckBox.CheckedTextureName), this.vecStart.x, this.vecStart.y, this.vecStart.x + 13, this.vecStart.y + 13);
            }
            else
            {
                _Core.ScreenTv.Draw_Texture(_TextureHandler.lstTextureCollection_Interface[0].GetTextureByName(_CheckBox.UncheckedTextureName), this.vecStart.x, this.vecStart.y, this.vecStart.x + 13, this.vecStart.y + 13);
            }
        }

        /// <summary>
        /// Buttons switch to their hover style while the mouse is inside their box. All other
        /// components always use their normal style.
        /// </summary>
        private void ChooseComponentStyle(Core _Core, InterfaceComponentBO _InterfaceComponent, InterfaceHandler _InterfaceHandler, InputHandler _InputHandler)
        {
            if (_InterfaceComponent is ButtonBO)
            {
                // The hover test uses vecStart and vecEnd, which CalculateComponent2DVectors must
                // set for this component before this call.
                if (this.CheckIsOverButton(this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y, _InputHandler.MX, _InputHandler.MY))
                {
                    this.UseStyle = _InterfaceHandler.GetStyleByName(_InterfaceComponent.StyleHover);
                }
                else
                {
                    this.UseStyle = _InterfaceHandler.GetStyleByName(_InterfaceComponent.Style);
                }
            }
            else
            {
                this.UseStyle = _InterfaceHandler.GetStyleByName(_InterfaceComponent.Style);
            }
        }

        /// <summary>
        /// Sets both corners of the component's full box. The two calls each walk up the chain of
        /// parent panels independently.
        /// </summary>
        private void CalculateComponent2DVectors(TV_2DVECTOR ScreenSize, InterfaceComponentBO _InterfaceComponent, InterfaceBO _Interface)
        {
            this.vecStart = this.CalculateComponentStartPosition(ScreenSize, _InterfaceComponent, _Interface);
            this.vecEnd = this.CalculateComponentEndPosition(ScreenSize, _InterfaceComponent, _Interface);
        }

        /// <summary>
        /// Works out the top-left corner from the parent's box, the alignment strings, the margins
        /// and the size.
        /// </summary>
        private TV_2DVECTOR CalculateComponentStartPosition(TV_2DVECTOR ScreenSize, InterfaceComponentBO _InterfaceComponent, InterfaceBO _Interface)
        {
            TV_2DVECTOR ComponentStartPosition = new TV_2DVECTOR();
            TV_2DVECTOR ParentStartPosition = new TV_2DVECTOR();
            TV_2DVECTOR ParentEndPosition = new TV_2DVECTOR();

            // Components with parent ID "0" or "" are placed against the whole screen, from (0, 0)
            // to ScreenSize.
            if (_InterfaceComponent.ParentPanelID == "0" || _InterfaceComponent.ParentPanelID == "")
            {
                ParentStartPosition = new TV_2DVECTOR(0,0);
                ParentEndPosition = ScreenSize;
            }
            else
            {
                // For a nested component, the parent's corners come from recursive calls that
                // climb to the top level. Each extra level of nesting repeats the whole
                // calculation for every ancestor.
                ParentStartPosition = this.CalculateComponentStartPosition(ScreenSize, _Interface.GetComponentParent(_InterfaceComponent.ParentPanelID), _Interface);
                ParentEndPosition = this.CalculateComponentEndPosition(ScreenSize, _Interface.GetComponentParent(_InterfaceComponent.ParentPanelID), _Interface);
            }

            // For example, with a parent spanning x 100 to 800: left alignment with LeftMargin 10
            // and Position.x 5 gives 115. Right alignment with RightMargin 10 and Width 200 gives
            // 590. Centre alignment with Width 200 gives 450 - 100 = 350. Position.x is used only
            // for left alignment.
            if (_InterfaceComponent.HorizontalAlignment == "left")
            {
                ComponentStartPosition.x = ParentStartPosition.x + _InterfaceComponent.LeftMargin + _InterfaceComponent.Position.x;
            }
            else if (_InterfaceComponent.HorizontalAlignment == "right")
            {
                ComponentStartPosition.x = ParentEndPosition.x - _InterfaceComponent.RightMargin - _InterfaceComponent.Width;
            }
            else if (_InterfaceComponent.HorizontalAlignment == "center")
            {
                ComponentStartPosition.x = ((ParentEndPosition.x + ParentStartPosition.x) / 2) - (_InterfaceComponent.Width / 2);
            }

            // Vertical placement follows the same rules: the top uses TopMargin and Position.y,
            // the bottom uses BottomMargin and Height, and the centre uses half the height.
            if (_InterfaceComponent.VerticalAlignment == "top")
            {
                ComponentStartPosition.y = ParentStartPosition.y + _InterfaceComponent.TopMargin + _InterfaceComponent.Position.y;
            }
            else if (_InterfaceComponent.VerticalAlignment == "bottom")
            {
                ComponentStartPosition.y = ParentEndPosition.y - _InterfaceComponent.BottomMargin - _InterfaceComponent.Height;
            }
            else if (_InterfaceComponent.VerticalAlignment == "center")
            {
                ComponentStartPosition.y = ((ParentEndPosition.y + ParentStartPosition.y) / 2) - (_InterfaceComponent.Height / 2);
            }

            // An alignment string other than those tested leaves that coordinate at whatever the
            // newly built vector started with.
            return ComponentStartPosition;
        }

        /// <summary>
        /// Returns the bottom-right corner as start plus size. A size of -1 means fill the
        /// available space.
        /// </summary>
        private TV_2DVECTOR CalculateComponentEndPosition(TV_2DVECTOR ScreenSize, InterfaceComponentBO _InterfaceComponent, InterfaceBO _Interface)
        {
            float ComponentWidth = _InterfaceComponent.Width;
            if (ComponentWidth == -1)
            {
                // At the top level a fill width is the screen less both margins. For example, 800
                // - 10 - 10 = 780, and with a start x of 10 the box ends at 790.
                if (_InterfaceComponent.ParentPanelID == "0" || _InterfaceComponent.ParentPanelID == "")
                {
                    ComponentWidth = ScreenSize.x - _InterfaceComponent.RightMargin - _InterfaceComponent.LeftMargin;
                }
                else
                {
                    // A nested component set to fill reaches its parent's right edge less its
                    // right margin.
                    ComponentWidth = this.CalculateComponentEndPosition(ScreenSize, _Interface.GetComponentParent(_InterfaceComponent.ParentPanelID), _Interface).x - _InterfaceComponent.RightMargin - this.CalculateComponentStartPosition(ScreenSize, _InterfaceComponent, _Interface).x;
                }
            }
            float ComponentHeight = _InterfaceComponent.Height;
            if (ComponentHeight == -1)
            {
                if (_InterfaceComponent.ParentPanelID == "0" || _InterfaceComponent.ParentPanelID == "")
                {
                    ComponentHeight = ScreenSize.y - _InterfaceComponent.TopMargin - _InterfaceComponent.BottomMargin;
                }
                else
                {
                    // The height runs from the child's start down to the parent's bottom edge
                    // less the bottom margin.
                    ComponentHeight = this.CalculateComponentEndPosition(ScreenSize, _Interface.GetComponentParent(_InterfaceComponent.ParentPanelID), _Interface).y - _InterfaceComponent.BottomMargin - this.CalculateComponentStartPosition(ScreenSize, _InterfaceComponent, _Interface).y;
                }
            }

            // The start position is recalculated here, twice, instead of being passed in, so the
            // end always agrees with CalculateComponentStartPosition for the same inputs.
            return new TV_2DVECTOR(this.CalculateComponentStartPosition(ScreenSize, _InterfaceComponent, _Interface).x + ComponentWidth, this.CalculateComponentStartPosition(ScreenSize, _InterfaceComponent, _Interface).y + ComponentHeight);
        }
        #endregion

        #region Draw text

        /// <summary>
        /// Second pass: draws the text of every visible interface's components, in list order.
        /// </summary>
        public void DrawText(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize)
        {
            for (int x = 0; x < _InterfaceHandler.lstInterfaces.Count; x++)
            {
                if (_InterfaceHandler.lstInterfaces[x].Visible)
                {
                    this.DrawInterfaceText(_Core, _InterfaceHandler, ScreenSize, _InterfaceHandler.lstInterfaces[x]);
                }
            }
        }

        /// <summary>
        /// Does no visibility test of its own. Each Draw*Text method checks the component and its
        /// parent panel. Types not listed here, such as images, draw no text.
        /// </summary>
        private void DrawInterfaceText(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface)
        {
            for (int i = 0; i < _Interface.lstComponents.Count; i++)
            {
                if (_Interface.lstComponents[i] is ButtonBO)
                {
                    ButtonBO _Button = (ButtonBO)_Interface.lstComponents[i];
                    this.DrawButtonText(_Core, _InterfaceHandler, ScreenSize, _Interface, _Button);
                }
                else if (_Interface.lstComponents[i] is LabelBO)
                {
                    LabelBO _Label = (LabelBO)_Interface.lstComponents[i];
                    this.DrawLabelText(_Core, _InterfaceHandler, ScreenSize, _Interface, _Label);
                }
                else if (_Interface.lstComponents[i] is ListBO)
                {
                    ListBO _List = (ListBO)_Interface.lstComponents[i];
                    this.DrawListText(_Core, _InterfaceHandler, ScreenSize, _Interface, _List);
                }
                else if (_Interface.lstComponents[i] is RadioButtonBO)
                {
                    RadioButtonBO _RadioButton = (RadioButtonBO)_Interface.lstComponents[i];
                    this.DrawRadioButtonText(_Core, _InterfaceHandler, ScreenSize, _Interface, _RadioButton);
                }
                else if (_Interface.lstComponents[i] is CheckboxBO)
                {
                    CheckboxBO _CheckBox = (CheckboxBO)_Interface.lstComponents[i];
                    this.DrawCheckboxText(_Core, _InterfaceHandler, ScreenSize, _Interface, _CheckBox);
                }
                else if (_Interface.lstComponents[i] is TextBoxBO)
                {
                    TextBoxBO _TextBox = (TextBoxBO)_Interface.lstComponents[i];
                    this.DrawTextBoxText(_Core, _InterfaceHandler, ScreenSize, _Interface, _TextBox);
                }
            }
        }

        /// <summary>
        /// The caption colour always comes from the button's normal style, even while Draw2D shows
        /// the hover style. The text is placed by the style's TextAlignment.
        /// </summary>
        private void DrawButtonText(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, ButtonBO _Button)
        {
            if (_Button.Visible && _Interface.GetComponentParentVisibility(_Button.ParentPanelID))
            {
                this.UseStyle = _InterfaceHandler.GetStyleByName(_Button.Style);

                TV_COLOR color = this.UseStyle.TextColor;
                this.CalculateComponentTextVectors(ScreenSize, _Button, _Interface, _Button.Text, this.UseStyle.TextAlignment, this.GetTextWidth(_Core, _Button.Text, this.UseStyle.Font.ID), this.GetTextHeight(_Core, _Button.Text, this.UseStyle.Font.ID));
                _Core.ScreenText.NormalFont_DrawText(_Button.Text, this.vecStart.x, this.vecStart.y, _Core.Globals.RGBA(color.r, color.g, color.b,color.a), this.UseStyle.Font.ID);
            }
        }

        /// <summary>
        /// The caption starts 20 pixels to the right of the anchor, clear of the 13-pixel-wide mark
        /// drawn in DrawRadioButton2D.
        /// </summary>
        private void DrawRadioButtonText(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, RadioButtonBO _RadioButton)
        {
            if (_RadioButton.Visible && _Interface.GetComponentParentVisibility(_RadioButton.ParentPanelID))
            {
                this.UseStyle = _InterfaceHandler.GetStyleByName(_RadioButton.Style);
                TV_COLOR color = this.UseStyle.TextColor;
                this.CalculateComponentTextVectors(ScreenSize, _RadioButton, _Interface, _RadioButton.Text, this.UseStyle.TextAlignment, this.GetTextWidth(_Core, _RadioButton.Text, this.UseStyle.Font.ID), this.GetTextHeight(_Core, _RadioButton.Text, this.UseStyle.Font.ID));
                _Core.ScreenText.NormalFont_DrawText(_RadioButton.Text, this.vecStart.x + 20, this.vecStart.y, _Core.Globals.RGBA(color.r, color.g, color.b,color.a), this.UseStyle.Font.ID);
            }
        }

        /// <summary>
        /// Uses the same 20-pixel offset as radio buttons, to clear the 13-pixel check mark.
        /// </summary>
        private void DrawCheckboxText(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, CheckboxBO _CheckBox)
        {
            if (_CheckBox.Visible && _Interface.GetComponentParentVisibility(_CheckBox.ParentPanelID))
            {
                this.UseStyle = _InterfaceHandler.GetStyleByName(_CheckBox.Style);
                TV_COLOR color = this.UseStyle.TextColor;
                this.CalculateComponentTextVectors(ScreenSize, _CheckBox, _Interface, _CheckBox.Text, this.UseStyle.TextAlignment, this.GetTextWidth(_Core, _CheckBox.Text, this.UseStyle.Font.ID), this.GetTextHeight(_Core, _CheckBox.Text, this.UseStyle.Font.ID));
                _Core.ScreenText.NormalFont_DrawText(_CheckBox.Text, this.vecStart.x + 20, this.vecStart.y, _Core.Globals.RGBA(color.r, color.g, color.b,color.a), this.UseStyle.Font.ID);
            }
        }

        /// <summary>
        /// Draws the label's text at the anchor chosen by its style's alignment.
        /// </summary>
        private void DrawLabelText(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, LabelBO _Label)
        {
            if (_Label.Visible && _Interface.GetComponentParentVisibility(_Label.ParentPanelID))
            {
                UseStyle = _InterfaceHandler.GetStyleByName(_Label.Style);

                TV_COLOR color = this.UseStyle.TextColor;
                this.CalculateComponentTextVectors(ScreenSize, _Label, _Interface, _Label.Text, this.UseStyle.TextAlignment, this.GetTextWidth(_Core, _Label.Text, this.UseStyle.Font.ID), this.GetTextHeight(_Core, _Label.Text, this.UseStyle.Font.ID));
                _Core.ScreenText.NormalFont_DrawText(_Label.Text, this.vecStart.x, this.vecStart.y, _Core.Globals.RGBA(color.r, color.g, color.b,color.a), this.UseStyle.Font.ID);
            }
        }

        /// <summary>
        /// Wraps the text box content to the box width once, then draws it offset by the box's
        /// padding.
        /// </summary>
        private void DrawTextBoxText(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, TextBoxBO _TextBox)
        {
            if (_TextBox.Visible && _Interface.GetComponentParentVisibility(_TextBox.ParentPanelID))
            {
                UseStyle = _InterfaceHandler.GetStyleByName(_TextBox.Style);

                TV_COLOR color = this.UseStyle.TextColor;
                this.CalculateComponentTextVectors(ScreenSize, _TextBox, _Interface, _TextBox.Text, this.UseStyle.TextAlignment, this.GetTextWidth(_Core, _TextBox.Text, this.UseStyle.Font.ID), this.GetTextHeight(_Core, _TextBox.Text, this.UseStyle.Font.ID));
                // Wrapping writes the wrapped text back into the text box and sets a flag, so the
                // work is done once rather than every frame. Anything that changes the text must
                // clear TextIsWrapped to have it wrapped again, as DoReplaceStringCommand does for
                // text boxes.
                if (!_TextBox.TextIsWrapped)
                {
                    _TextBox.Text = this.WordWrapText(_Core.ScreenText,_TextBox.Text, this.UseStyle.Font.ID, _TextBox.Width);
                    _TextBox.TextIsWrapped = true;
                }
                // The padding is added after the alignment margin, so it shifts the whole wrapped
                // block down and right.
                _Core.ScreenText.NormalFont_DrawText(_TextBox.Text, this.vecStart.x + _TextBox.LeftPadding, this.vecStart.y + _TextBox.TopPadding, _Core.Globals.RGBA(color.r, color.g, color.b,color.a), this.UseStyle.Font.ID);
            }
        }

        /// <summary>
        /// Draws every list item's text on successive rows. Nothing is drawn for an empty list.
        /// </summary>
        private void DrawListText(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InterfaceBO _Interface, ListBO _List)
        {
            if (_List.Visible && _Interface.GetComponentParentVisibility(_List.ParentPanelID))
            {
                this.UseStyle = _InterfaceHandler.GetStyleByName(_List.Style);
                TV_COLOR TextColor = this.UseStyle.TextColor;

                // The first item is measured for height, so this guard keeps lstItems[0] from
                // being read when the list is empty.
                if (_List.lstItems.Count > 0)
                {
                    this.CalculateComponentTextVectors(ScreenSize, _List, _Interface, _List.lstItems[0].Text, "left", this.GetTextWidth(_Core, _List.lstItems[0].Text, UseStyle.Font.ID), this.GetTextHeight(_Core, _List.lstItems[0].Text, UseStyle.Font.ID));
                    // Row spacing here is the first item's text height, while the highlight and
                    // click rows use the height of "abc". The two agree when the font gives both
                    // the same height.
                    float ItemHeight = this.GetTextHeight(_Core, _List.lstItems[0].Text, UseStyle.Font.ID);
                    for (int x = 0; x < _List.lstItems.Count; x++)
                    {
                        _Core.ScreenText.NormalFont_DrawText(_List.lstItems[x].Text, this.vecStart.x + _List.LeftPadding, this.vecStart.y + (ItemHeight * x) + _List.TopPadding, _Core.Globals.RGBA(TextColor.r, TextColor.g, TextColor.b, TextColor.a), UseStyle.Font.ID);
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the width from the font's measurement of the text and throws the height away.
        /// </summary>
        private float GetTextWidth(Core _Core, string _Text, int _Font)
        {
            float TextWidth = 0;
            float TextHeight = 0;
            _Core.ScreenText.TextureFont_GetTextSize(_Text, _Font, ref TextWidth, ref TextHeight);

            return TextWidth;
        }

        /// <summary>
        /// Same measurement as GetTextWidth, but returns the height.
        /// </summary>
        private float GetTextHeight(Core _Core, string _Text, int _Font)
        {
            float TextWidth = 0;
            float TextHeight = 0;
            _Core.ScreenText.TextureFont_GetTextSize(_Text, _Font, ref TextWidth, ref TextHeight);

            return TextHeight;
        }

        /// <summary>
        /// Sets vecStart to the point where text of the given size is drawn inside the component.
        /// "center" centres the text in both directions, "left" puts it at the top-left corner, and
        /// any other alignment value leaves the margin at what the new vector started with.
        /// </summary>
        private void CalculateComponentTextVectors(TV_2DVECTOR ScreenSize, InterfaceComponentBO _InterfaceComponent, InterfaceBO _Interface, string _Text, string _TextAlignment, float _TextWidth, float _TextHeight)
        {
            float ComponentWidth = _InterfaceComponent.Width;
            // Unlike CalculateComponentEndPosition, a width or height of -1 here falls back to the
            // full screen size with no margins removed. Centred text in such a component is
            // therefore centred on the screen's size.
            if (ComponentWidth == -1)
            {
                ComponentWidth = ScreenSize.x;
            }
            float ComponentHeight = _InterfaceComponent.Height;
            if (ComponentHeight == -1)
            {
                ComponentHeight = ScreenSize.y;
            }

            TV_2DVECTOR TextMargin = new TV_2DVECTOR();
            // For example, in a box 200 by 30 holding text 60 by 12, the margin is (100 - 30, 15 -
            // 6) = (70, 9) from the box's top-left corner.
            if (_TextAlignment == "center")
            {
                TextMargin.x = (ComponentWidth / 2) - (_TextWidth / 2);
                TextMargin.y = (ComponentHeight / 2) - (_TextHeight / 2);
            }
            else if (_TextAlignment == "left")
            {
                TextMargin.x = 0;
                TextMargin.y = 0;
            }
            // Only vecStart is changed here. Callers that need the box's far edge, such as
            // DrawList2D and CheckListItemEvents, recalculate vecEnd themselves.
            this.vecStart = this.CalculateComponentStartPosition(ScreenSize, _InterfaceComponent, _Interface);
            this.vecStart.x = this.vecStart.x + TextMargin.x;
            this.vecStart.y = this.vecStart.y + TextMargin.y;
        }

        /// <summary>
        /// Sets vecStart from component and parent Position values alone, with a fixed 5-pixel
        /// inset under a parent. A right-aligned parent is measured back from the screen's right
        /// edge, a centred parent is centred on the screen using its Width and Height, and any
        /// other parent uses its Position directly.
        /// </summary>
        private void CalculateComponentListTextVectors(TV_2DVECTOR ScreenSize, InterfaceComponentBO _InterfaceComponent, InterfaceBO _Interface, string _Text)
        {
            this.vecStart = new TV_2DVECTOR();
            if (_InterfaceComponent.ParentPanelID == "0" || _InterfaceComponent.ParentPanelID == "")
            {
                this.vecStart = new TV_2DVECTOR(_InterfaceComponent.Position.x, _InterfaceComponent.Position.y);
            }
            else
            {
                if (_Interface.GetComponentParent(_InterfaceComponent.ParentPanelID).Alignment == "right")
                {
                    this.vecStart = new TV_2DVECTOR((ScreenSize.x - _Interface.GetComponentParent(_InterfaceComponent.ParentPanelID).Position.x) + _InterfaceComponent.Position.x + 5, _Interface.GetComponentParent(_InterfaceComponent.ParentPanelID).Position.y + _InterfaceComponent.Position.y + 5);
                }
                else if (_Interface.GetComponentParent(_InterfaceComponent.ParentPanelID).Alignment == "center")
                {
                    this.vecStart = new TV_2DVECTOR((ScreenSize.x / 2) - (_Interface.GetComponentParent(_InterfaceComponent.ParentPanelID).Width / 2) + _InterfaceComponent.Position.x + 5, ScreenSize.y / 2 - _Interface.GetComponentParent(_InterfaceComponent.ParentPanelID).Height / 2 + _InterfaceComponent.Position.y + 5);
                }
                else
                {
                    this.vecStart = new TV_2DVECTOR(_Interface.GetComponentParent(_InterfaceComponent.ParentPanelID).Position.x + _InterfaceComponent.Position.x + 5, _Interface.GetComponentParent(_InterfaceComponent.ParentPanelID).Position.y + _InterfaceComponent.Position.y + 5);
                }
            }
        }

        #endregion

        #region CheckEvents

        /// <summary>
        /// Input pass: checks the components of every visible interface for clicks, in list order.
        /// </summary>
        public void CheckEvents(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InputHandler _InputHandler, GameStateBO _GameStateBO, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, ModHandler _ModHandler)
        {
            for (int x = 0; x < _InterfaceHandler.lstInterfaces.Count; x++)
            {
                if (_InterfaceHandler.lstInterfaces[x].Visible)
                {
                    this.CheckInterfaceEvents(_Core, _InterfaceHandler, ScreenSize, _InputHandler, _GameStateBO, _GameInfo, _GameSettings, _InterfaceHandler.lstInterfaces[x], _ModHandler);
                }
            }
        }

        /// <summary>
        /// Passes on only components that are visible themselves. Parent visibility is tested per
        /// type in CheckComponentEvents.
        /// </summary>
        private void CheckInterfaceEvents(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InputHandler _InputHandler, GameStateBO _GameStateBO, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, InterfaceBO _Interface, ModHandler _ModHandler)
        {
            for (int i = 0; i < _Interface.lstComponents.Count; i++)
            {
                InterfaceComponentBO _InterfaceComponent = (InterfaceComponentBO)_Interface.lstComponents[i];

                if (_InterfaceComponent.Visible)
                {
                    this.CheckComponentEvents(_Core, _InterfaceHandler, ScreenSize, _InputHandler, _GameStateBO, _GameInfo, _GameSettings, _Interface, _InterfaceComponent, _ModHandler);
                }
            }
        }

        /// <summary>
        /// Only buttons, radio buttons, check boxes and lists react to clicks. Each is checked only
        /// if its parent panel is also visible.
        /// </summary>
        private void CheckComponentEvents(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InputHandler _InputHandler, GameStateBO _GameStateBO, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, InterfaceBO _Interface, InterfaceComponentBO _InterfaceComponent, ModHandler _ModHandler)
        {
            if (_InterfaceComponent is ButtonBO)
            {
                ButtonBO _Button = (ButtonBO)_InterfaceComponent;
                if (_Button.Visible && _Interface.GetComponentParentVisibility(_Button.ParentPanelID))
                {
                    this.CheckButtonEvents(_InterfaceHandler, ScreenSize, _InputHandler, _GameStateBO, _GameInfo, _GameSettings, _Interface, _Button,_ModHandler);
                }
            }
            else if (_InterfaceComponent is RadioButtonBO)
            {
                RadioButtonBO _RadioButton = (RadioButtonBO)_InterfaceComponent;
                if (_RadioButton.Visible && _Interface.GetComponentParentVisibility(_RadioButton.ParentPanelID))
                {
                    this.CheckRadioButtonEvents(_InterfaceHandler, ScreenSize, _InputHandler, _GameStateBO, _GameInfo, _GameSettings, _Interface, _RadioButton,_ModHandler);
                }
            }
            else if (_InterfaceComponent is CheckboxBO)
            {
                CheckboxBO _CheckBox = (CheckboxBO)_InterfaceComponent;
                if (_CheckBox.Visible && _Interface.GetComponentParentVisibility(_CheckBox.ParentPanelID))
                {
                    this.CheckCheckBoxEvents(_InterfaceHandler, ScreenSize, _InputHandler, _GameStateBO, _GameInfo, _GameSettings, _Interface, _CheckBox,_ModHandler);
                }
            }
            else if (_InterfaceComponent is ListBO)
            {
                ListBO _List = (ListBO)_InterfaceComponent;
                if (_List.Visible && _Interface.GetComponentParentVisibility(_List.ParentPanelID))
                {
                    this.CheckListEvents(_Core, _InterfaceHandler, ScreenSize, _InputHandler, _GameStateBO, _GameInfo, _GameSettings, _Interface, _List,_ModHandler);
                }
            }
        }

        /// <summary>
        /// Recalculates the button's box, because the drawing passes may have left the scratch
        /// fields holding another component's values.
        /// </summary>
        private void CheckButtonEvents(InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InputHandler _InputHandler, GameStateBO _GameStateBO, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, InterfaceBO _Interface, ButtonBO _Button, ModHandler _ModHandler)
        {
            this.vecStart = this.CalculateComponentStartPosition(ScreenSize, _Button, _Interface);
            this.vecEnd = this.CalculateComponentEndPosition(ScreenSize, _Button, _Interface);
            this.IsOverButton = this.CheckIsOverButton(this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y, _InputHandler.MX, _InputHandler.MY);

            // A click fires when button 1 is down and B1Pressed is still false. Every event in the
            // button's list then runs in order.
            if (this.IsOverButton && _InputHandler.B1 && !_InputHandler.B1Pressed)
            {
                for (int i = 0; i < _Button.lstEvents.Count; i++)
                {
                    this.DoEventCommand(_Button.lstEvents[i], _GameStateBO, _GameInfo, _GameSettings, _InterfaceHandler,_ModHandler);
                }
                // Setting B1Pressed makes a held button fire once. Until something clears it, no
                // other component fires either, in this pass or in later ones. So even when a Show
                // event reveals an interface further down the list, that interface cannot act on
                // the same click.
                _InputHandler.B1Pressed = true;
            }
        }

        /// <summary>
        /// Works like the button check. Radio selection changes only if the button's own events
        /// include a ChangeSelection command.
        /// </summary>
        private void CheckRadioButtonEvents(InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InputHandler _InputHandler, GameStateBO _GameStateBO, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, InterfaceBO _Interface, RadioButtonBO _RadioButton, ModHandler _ModHandler)
        {
            this.vecStart = this.CalculateComponentStartPosition(ScreenSize, _RadioButton, _Interface);
            this.vecEnd = this.CalculateComponentEndPosition(ScreenSize, _RadioButton, _Interface);

            this.IsOverButton = this.CheckIsOverButton(this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y, _InputHandler.MX, _InputHandler.MY);
            if (this.IsOverButton && _InputHandler.B1 && !_InputHandler.B1Pressed)
            {
                for (int i = 0; i < _RadioButton.lstEvents.Count; i++)
                {
                    this.DoEventCommand(_RadioButton.lstEvents[i], _GameStateBO, _GameInfo, _GameSettings, _InterfaceHandler, _ModHandler);
                }
                _InputHandler.B1Pressed = true;
            }
        }

        /// <summary>
        /// Works like the button check. Toggling also depends on the check box's event list.
        /// </summary>
        private void CheckCheckBoxEvents(InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InputHandler _InputHandler, GameStateBO _GameStateBO, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, InterfaceBO _Interface, CheckboxBO _CheckBox, ModHandler _ModHandler)
        {
            this.vecStart = this.CalculateComponentStartPosition(ScreenSize, _CheckBox, _Interface);
            this.vecEnd = this.CalculateComponentEndPosition(ScreenSize, _CheckBox, _Interface);

            this.IsOverButton = this.CheckIsOverButton(this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y, _InputHandler.MX, _InputHandler.MY);
            if (this.IsOverButton && _InputHandler.B1 && !_InputHandler.B1Pressed)
            {
                for (int i = 0; i < _CheckBox.lstEvents.Count; i++)
                {
                    this.DoEventCommand(_CheckBox.lstEvents[i], _GameStateBO, _GameInfo, _GameSettings, _InterfaceHandler,_ModHandler);
                }
                _InputHandler.B1Pressed = true;
            }
        }

        /// <summary>
        /// A click anywhere in the list's box first handles the item under the mouse, then runs the
        /// list's own events.
        /// </summary>
        private void CheckListEvents(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InputHandler _InputHandler, GameStateBO _GameStateBO, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, InterfaceBO _Interface, ListBO _List, ModHandler _ModHandler)
        {
            this.vecStart = this.CalculateComponentStartPosition(ScreenSize, _List, _Interface);
            this.vecEnd = this.CalculateComponentEndPosition(ScreenSize, _List, _Interface);

            this.IsOverButton = this.CheckIsOverButton(this.vecStart.x, this.vecStart.y, this.vecEnd.x, this.vecEnd.y, _InputHandler.MX, _InputHandler.MY);
            if (this.IsOverButton && _InputHandler.B1 && !_InputHandler.B1Pressed)
            {
                // Item handling comes first, so list-level events such as Run with
                // ListSelectedValue already see the selection this click produced.
                this.CheckListItemEvents(_Core, _InterfaceHandler, ScreenSize, _InputHandler, _GameStateBO, _GameInfo, _GameSettings, _Interface, _List,_ModHandler);
                for (int i = 0; i < _List.lstEvents.Count; i++)
                {
                    this.DoEventCommand(_List.lstEvents[i], _GameStateBO, _GameInfo, _GameSettings, _InterfaceHandler,_ModHandler);
                }
                _InputHandler.B1Pressed = true;
            }
        }

        /// <summary>
        /// Finds the row under the mouse, runs that item's events, then changes the selection. At
        /// most one row is handled per click.
        /// </summary>
        private void CheckListItemEvents(Core _Core, InterfaceHandler _InterfaceHandler, TV_2DVECTOR ScreenSize, InputHandler _InputHandler, GameStateBO _GameStateBO, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, InterfaceBO _Interface, ListBO _List, ModHandler _ModHandler)
        {
            bool OverItem = false;
            // The list's own style gives the font the rows are measured with, as in DrawList2D.
            this.UseStyle = _InterfaceHandler.GetStyleByName(_List.Style);
            float ItemHeight = this.GetTextHeight(_Core, "abc", UseStyle.Font.ID);
            for (int x = 0; x < _List.lstItems.Count; x++)
            {
                this.CalculateComponentTextVectors(ScreenSize, _List, _Interface, "abc", "left", this.GetTextWidth(_Core, "abc", UseStyle.Font.ID), this.GetTextHeight(_Core, "abc", UseStyle.Font.ID));
                this.vecEnd = this.CalculateComponentEndPosition(ScreenSize, _List, _Interface);

                // Rows are tested 1 pixel taller at each end. Because the test uses strict
                // inequalities, neighbouring rows overlap on one inner line. For example, with
                // height 12 and padding 0, row 0 reaches 13 and row 1 starts at 11, so a mouse at
                // 12 hits row 0, which is tested first.
                OverItem = this.CheckIsOverButton(this.vecStart.x + _List.LeftPadding, this.vecStart.y + (ItemHeight * x) + _List.TopPadding -1, this.vecEnd.x, this.vecStart.y + (ItemHeight * (x + 1)) + _List.TopPadding + 1, _InputHandler.MX, _InputHandler.MY);

                if (OverItem)
                {
                    // The item's events run before its Selected flag changes, so they see the
                    // selection as it was before this click.
                    for (int i = 0; i < _List.lstItems[x].lstEvents.Count; i++)
                    {
                        this.DoEventCommand(_List.lstItems[x].lstEvents[i], _GameStateBO, _GameInfo, _GameSettings, _InterfaceHandler, _ModHandler);
                    }
                    // With multi-select, only the clicked item is toggled and the others keep
                    // their state.
                    if (_List.MultiSelect)
                    {
                        if (_List.lstItems[x].Selected)
                        {
                            _List.lstItems[x].Selected = false;
                        }
                        else
                        {
                            _List.lstItems[x].Selected = true;
                        }
                    }
                    else
                    {
                        // With single select, the clicked item is toggled and all others are
                        // cleared. This leaves exactly one item selected, or none if the clicked
                        // item was already selected.
                        if (_List.lstItems[x].Selected)
                        {
                            _List.lstItems[x].Selected = false;
                        }
                        else
                        {
                            _List.lstItems[x].Selected = true;
                        }

                        for (int i = 0; i < _List.lstItems.Count; i++)
                        {
                            if (i != x)
                            {
                                _List.lstItems[i].Selected = false;
                            }
                        }
                    }
                    // Stops after the first hit, so overlapping row edges never handle two items.
                    break;
                }
            }
        }

        /// <summary>
        /// Dispatches on the exact, case-sensitive command string. Unknown commands do nothing. The
        /// meaning of Parameter1 to Parameter4 depends on the command.
        /// </summary>
        public void DoEventCommand(EventBO Event, GameStateBO _GameStateBO, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, InterfaceHandler _InterfaceHandler, ModHandler _ModHandler)
        {
            switch (Event.Command)
            {
                case "Show":
                    this.DoShowCommand(Event, _InterfaceHandler);
                    break;
                case "Hide":
                    this.DoHideCommand(Event, _InterfaceHandler);
                    break;
                case "Quit":
                    this.DoQuitCommand(Event, _GameStateBO);
                    break;
                case "ChangeSelection":
                    this.DoChangeSelectionCommand(Event, _InterfaceHandler);
                    break;
                case "AddTo":
                    this.DoAddToCommand(Event, _InterfaceHandler);
                    break;
                case "Clear":
                    this.DoClearCommand(Event, _InterfaceHandler);
                    break;
                case "AddToInterface":
                    this.DoAddToInterfaceCommand(Event, _InterfaceHandler,_GameInfo,_ModHandler);
                    break;
                case "SetVariableValue":
                    this.DoSetVariableValueCommand(Event, _GameInfo, _GameSettings, _InterfaceHandler);
                    break;
                case "IncreaseVariableValue":
                    this.DoIncreaseVariableValue(Event, _GameInfo, _GameSettings);
                    break;
                case "DecreaseVariableValue":
                    this.DoDecreaseVariableValue(Event, _GameInfo, _GameSettings);
                    break;
                case "ReplaceString":
                    this.DoReplaceStringCommand(Event, _InterfaceHandler, _GameInfo, _GameSettings, _ModHandler);
                    break;
                case "RestoreText":
                    this.DoRestoreTextCommand(Event, _InterfaceHandler);
                    break;
                case "Save":
                    this.DoSaveCommand(Event, _GameSettings);
                    break;
                case "SetSelection":
                    this.DoSetSelectionCommand(Event, _InterfaceHandler, _GameSettings);
                    break;
                case "Run":
                    this.DoRunCommand(Event, _InterfaceHandler, _GameInfo, _GameStateBO);
                    break;
            }
        }

        /// <summary>
        /// Parameter1 picks what to start. Every case except "mainmenu" hides the main menu, while
        /// "mainmenu" shows it again. An unknown value changes nothing.
        /// </summary>
        public void DoRunCommand(EventBO Event, InterfaceHandler _InterfaceHandler, GameInfoBO _GameInfo, GameStateBO _GameStateBO)
        {
            switch (Event.Parameter1)
            {
                case "tutorial":
                    switch (Event.Parameter2)
                    {
                        // Takes the map from the selected value of the list whose ID is
                        // Parameter3. A tutorial with any other Parameter2 leaves the menu shown.
                        case "ListSelectedValue":
                            _GameInfo.SelectedMap = _InterfaceHandler.GetListByID(Event.Parameter3).GetSelectedValue();
                            _GameStateBO.ShowMainMenu = false;
                            break;
                    }
                    break;
                case "mission":
                    _GameStateBO.ShowMainMenu = false;
                    break;
                case "colonygame":
                    _GameStateBO.ShowMainMenu = false;
                    break;
                case "mainmenu":
                    _GameStateBO.ShowMainMenu = true;
                    break;
            }
        }

        /// <summary>
        /// Sets the check box with ID Parameter2 from the setting named by Parameter3. bool.Parse
        /// accepts only "True" or "False", ignoring case and surrounding spaces, and throws
        /// FormatException for anything else.
        /// </summary>
        public void DoSetSelectionCommand(EventBO Event, InterfaceHandler _InterfaceHandler, GameSettingsBO _GameSettings)
        {
            switch (Event.Parameter1)
            {
                case "checkbox":
                    _InterfaceHandler.GetCheckBoxByID(Event.Parameter2).Selected = bool.Parse(_GameSettings.GetVariableByName(Event.Parameter3));
                    break;
            }
        }

        /// <summary>
        /// Only "GamePreferences" in Parameter1 saves the settings. Any other value does nothing.
        /// </summary>
        public void DoSaveCommand(EventBO Event, GameSettingsBO _GameSettings)
        {
            switch (Event.Parameter1)
            {
                case "GamePreferences":
                    _GameSettings.Save();
                    break;
            }
        }

        /// <summary>
        /// Adds the integer in Parameter3 to the setting named by Parameter2 and caps the result at
        /// 10. A "gameinfo" target is accepted but changes nothing.
        /// </summary>
        public void DoIncreaseVariableValue(EventBO Event, GameInfoBO _GameInfo, GameSettingsBO _GameSettings)
        {
            switch (Event.Parameter1)
            {
                case "gameinfo":
                    break;
                case "gamesettings":
                    switch (Event.Parameter2)
                    {
                        case "gamespeed":
                            // For example, GameSpeed 9 plus "3" gives 12, which is capped to 10. A
                            // Parameter3 that is not an integer makes int.Parse throw
                            // FormatException. A negative value lowers the setting without the cap
                            // being checked at 0.
                            _GameSettings.GameSpeed = _GameSettings.GameSpeed + int.Parse(Event.Parameter3);
                            if(_GameSettings.GameSpeed > 10)
                            {
                                _GameSettings.GameSpeed = 10;
                            }
                            break;
                        case "scrollspeed":
                            _GameSettings.ScrollSpeed = _GameSettings.ScrollSpeed + int.Parse(Event.Parameter3);
                            if (_GameSettings.ScrollSpeed > 10)
                            {
                                _GameSettings.ScrollSpeed = 10;
                            }
                            break;
                        case "volume":
                            _GameSettings.Volume = _GameSettings.Volume + int.Parse(Event.Parameter3);
                            if (_GameSettings.Volume > 10)
                            {
                                _GameSettings.Volume = 10;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirror of DoIncreaseVariableValue: subtracts Parameter3 and floors the result at 0. For
        /// example, Volume 2 minus "5" gives -3, which is set to 0.
        /// </summary>
        public void DoDecreaseVariableValue(EventBO Event, GameInfoBO _GameInfo, GameSettingsBO _GameSettings)
        {
            switch (Event.Parameter1)
            {
                case "gameinfo":
                    break;
                case "gamesettings":
                    switch (Event.Parameter2)
                    {
                        case "gamespeed":
                            _GameSettings.GameSpeed = _GameSettings.GameSpeed - int.Parse(Event.Parameter3);
                            if (_GameSettings.GameSpeed < 0)
                            {
                                _GameSettings.GameSpeed = 0;
                            }
                            break;
                        case "scrollspeed":
                            _GameSettings.ScrollSpeed = _GameSettings.ScrollSpeed - int.Parse(Event.Parameter3);
                            if (_GameSettings.ScrollSpeed < 0)
                            {
                                _GameSettings.ScrollSpeed = 0;
                            }
                            break;
                        case "volume":
                            _GameSettings.Volume = _GameSettings.Volume - int.Parse(Event.Parameter3);
                            if (_GameSettings.Volume < 0)
                            {
                                _GameSettings.Volume = 0;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Ends the main loop's run flag. The event's parameters are ignored.
        /// </summary>
        public void DoQuitCommand(EventBO Event, GameStateBO _GameStateBO)
        {
            _GameStateBO.GameIsRunning = false;
        }

        /// <summary>
        /// Makes the interface with ID Parameter2 visible, and only when Parameter1 is "interface".
        /// From the next pass on, it is drawn and checked for clicks.
        /// </summary>
        public void DoShowCommand(EventBO Event, InterfaceHandler _InterfaceHandler)
        {
            switch (Event.Parameter1)
            {
                case "interface":
                    _InterfaceHandler.GetInterfaceByID(Event.Parameter2).Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Hides the interface with ID Parameter2. Its components stop drawing and reacting because
        /// every pass skips invisible interfaces.
        /// </summary>
        public void DoHideCommand(EventBO Event, InterfaceHandler _InterfaceHandler)
        {
            switch (Event.Parameter1)
            {
                case "interface":
                    _InterfaceHandler.GetInterfaceByID(Event.Parameter2).Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Toggles a radio button or check box given by Parameter1 and Parameter2. Radio buttons
        /// also clear the rest of their group.
        /// </summary>
        public void DoChangeSelectionCommand(EventBO Event, InterfaceHandler _InterfaceHandler)
        {
            List<RadioButtonBO> lstRadioButtons;
            int i;
            List<RadioButtonBO> lstRadioButtons2;
            int x;

            switch (Event.Parameter1)
            {
                case "radiobutton":
                    // Clicking a selected radio button clears it and its whole group, leaving none
                    // selected.
                    if (_InterfaceHandler.GetRadioButtonByID(Event.Parameter2).Selected)
                    {
                        _InterfaceHandler.GetRadioButtonByID(Event.Parameter2).Selected = false;

                        lstRadioButtons = _InterfaceHandler.GetRadioButtonGroupByID(_InterfaceHandler.GetRadioButtonByID(Event.Parameter2).Group);
                        for (i = 0; i < lstRadioButtons.Count; i++)
                        {
                            lstRadioButtons[i].Selected = false;
                        }
                    }
                    else
                    {
                        // Clicking an unselected radio button clears the group first and only then
                        // selects this one, so exactly one in the group ends up selected.
                        lstRadioButtons2 = _InterfaceHandler.GetRadioButtonGroupByID(_InterfaceHandler.GetRadioButtonByID(Event.Parameter2).Group);
                        for (x = 0; x < lstRadioButtons2.Count; x++)
                        {
                            lstRadioButtons2[x].Selected = false;
                        }

                        _InterfaceHandler.GetRadioButtonByID(Event.Parameter2).Selected = true;
                    }
                    break;
                // A check box just flips its own state.
                case "checkbox":
                    if (_InterfaceHandler.GetCheckBoxByID(Event.Parameter2).Selected)
                    {
                        _InterfaceHandler.GetCheckBoxByID(Event.Parameter2).Selected = false;
                    }
                    else
                    {
                        _InterfaceHandler.GetCheckBoxByID(Event.Parameter2).Selected = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Appends an item to the list with ID Parameter2, built from Parameter3. Only an empty
        /// Parameter4 uses the one-argument constructor, so a null Parameter4 takes the
        /// two-argument branch.
        /// </summary>
        public void DoAddToCommand(EventBO Event, InterfaceHandler _InterfaceHandler)
        {
            switch (Event.Parameter1)
            {
                case "list":
                    if (Event.Parameter4 == "")
                    {
                        _InterfaceHandler.GetListByID(Event.Parameter2).lstItems.Add(new ListItemBO(Event.Parameter3));
                    }
                    else
                    {
                        _InterfaceHandler.GetListByID(Event.Parameter2).lstItems.Add(new ListItemBO(Event.Parameter3, Event.Parameter4));
                    }
                    break;
            }
        }

        /// <summary>
        /// Empties the list with ID Parameter2, or sets the text box with that ID to an empty
        /// string.
        /// </summary>
        public void DoClearCommand(EventBO Event, InterfaceHandler _InterfaceHandler)
        {
            switch (Event.Parameter1)
            {
                case "list":
                    _InterfaceHandler.GetListByID(Event.Parameter2).lstItems.Clear();
                    break;
                case "textbox":
                    _InterfaceHandler.GetTextBoxByID(Event.Parameter2).Text = "";
                    break;
            }
        }

        /// <summary>
        /// Finds the current mission through the selected colony's campaign and the current mission
        /// number. It then hands this instance and the interface handler to the mission.
        /// </summary>
        public void DoAddToInterfaceCommand(EventBO Event, InterfaceHandler _InterfaceHandler, GameInfoBO _GameInfo, ModHandler _ModHandler)
        {
            switch (Event.Parameter1)
            {
                case "missionobjectives":
                    _ModHandler.CampaignHandler.GetCampaignByColony(_GameInfo.SelectedColonyID).GetMissionByNr(_GameInfo.CurrentMissionNr).AddMissionObjectivesToInterface(this, _InterfaceHandler);
                    break;
            }
        }

        /// <summary>
        /// Replaces every occurrence of Parameter3 in the current text of the component named by
        /// Parameter1 and Parameter2. The replacement is the variable named by Parameter4.
        /// </summary>
        public void DoReplaceStringCommand(EventBO Event, InterfaceHandler _InterfaceHandler, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, ModHandler _ModHandler)
        {
            // The variable is looked up in game info, then game settings, then the current
            // mission. The string "not found" counts as a miss. Later sources are asked only after
            // the earlier ones miss.
            string ReplaceValue = _GameInfo.GetVariableByName(Event.Parameter4);
            if (ReplaceValue == "not found")
            {
                ReplaceValue = _GameSettings.GetVariableByName(Event.Parameter4);
            }
            if (ReplaceValue == "not found")
            {
                ReplaceValue = _ModHandler.CampaignHandler.GetCampaignByColony(_GameInfo.SelectedColonyID).GetMissionByNr(_GameInfo.CurrentMissionNr).GetVariableByName(Event.Parameter4);
            }

            // For example, "Speed: #v" with Parameter3 "#v" and a value of "5" becomes "Speed: 5".
            // An empty Parameter3 makes string.Replace throw ArgumentException.
            switch (Event.Parameter1)
            {
                case "label":
                    _InterfaceHandler.GetLabelByID(Event.Parameter2).Text = _InterfaceHandler.GetLabelByID(Event.Parameter2).Text.Replace(Event.Parameter3, ReplaceValue);
                    break;
                case "button":
                    _InterfaceHandler.GetButtonByID(Event.Parameter2).Text = _InterfaceHandler.GetButtonByID(Event.Parameter2).Text.Replace(Event.Parameter3, ReplaceValue);
                    break;
                case "textbox":
                    _InterfaceHandler.GetTextBoxByID(Event.Parameter2).Text = _InterfaceHandler.GetTextBoxByID(Event.Parameter2).Text.Replace(Event.Parameter3, ReplaceValue);
                    _InterfaceHandler.GetTextBoxByID(Event.Parameter2).TextIsWrapped = false;
                    break;
            }
        }

        /// <summary>
        /// Puts back the text as loaded, so ReplaceString finds its placeholders again.
        /// </summary>
        public void DoRestoreTextCommand(EventBO Event, InterfaceHandler _InterfaceHandler)
        {
            switch (Event.Parameter1)
            {
                case "label":
                    _InterfaceHandler.GetLabelByID(Event.Parameter2).Text = _InterfaceHandler.GetLabelByID(Event.Parameter2).OriginalText;
                    break;
                case "button":
                    _InterfaceHandler.GetButtonByID(Event.Parameter2).Text = _InterfaceHandler.GetButtonByID(Event.Parameter2).OriginalText;
                    break;
                case "textbox":
                    _InterfaceHandler.GetTextBoxByID(Event.Parameter2).Text = _InterfaceHandler.GetTextBoxByID(Event.Parameter2).OriginalText;
                    _InterfaceHandler.GetTextBoxByID(Event.Parameter2).TextIsWrapped = false;
                    break;
            }
        }

        /// <summary>
        /// Parameter1 chooses which object receives the value. Any other value does nothing.
        /// </summary>
        public void DoSetVariableValueCommand(EventBO Event, GameInfoBO _GameInfo, GameSettingsBO _GameSettings, InterfaceHandler _InterfaceHandler)
        {
            switch (Event.Parameter1)
            {
                case "gameinfo":
                    this.DoSetGameInfoValueCommand(Event, _GameInfo);
                    break;
                case "gamesettings":
                    this.DoSetGameSettingsValueCommand(Event, _GameSettings, _InterfaceHandler);
                    break;
            }
        }

        /// <summary>
        /// Stores Parameter3 as given, with no parsing, in the game-info field named by Parameter2.
        /// </summary>
        public void DoSetGameInfoValueCommand(EventBO Event, GameInfoBO _GameInfo)
        {
            switch (Event.Parameter2)
            {
                case "selectedcolony":
                    _GameInfo.SelectedColony = Event.Parameter3;
                    break;
                case "difficultylevel":
                    _GameInfo.DifficultyLevel = Event.Parameter3;
                    break;
            }
        }

        /// <summary>
        /// Each case sets one boolean setting named by Parameter2. The literal
        /// "GetValueFromCheckbox" in Parameter3 copies the state of the check box with ID
        /// Parameter4. Any other Parameter3 goes through bool.Parse, which throws FormatException
        /// unless it is "True" or "False".
        /// </summary>
        public void DoSetGameSettingsValueCommand(EventBO Event, GameSettingsBO _GameSettings, InterfaceHandler _InterfaceHandler)
        {
            switch (Event.Parameter2)
            {
                case "playintroaviatstarup":
                    if (Event.Parameter3 == "GetValueFromCheckbox")
                    {
                        _GameSettings.PlayIntroAviAtStartup = _InterfaceHandler.GetCheckBoxByID(Event.Parameter4).Selected;
                    }
                    else
                    {
                        _GameSettings.PlayIntroAviAtStartup = bool.Parse(Event.Parameter3);
                    }
                    break;
                case "computeroverlay":
                    if (Event.Parameter3 == "GetValueFromCheckbox")
                    {
                        _GameSettings.ComputerOverlay = _InterfaceHandler.GetCheckBoxByID(Event.Parameter4).Selected;
                    }
                    else
                    {
                        _GameSettings.ComputerOverlay = bool.Parse(Event.Parameter3);
                    }
                    break;
                case "ambientanimations":
                    if (Event.Parameter3 == "GetValueFromCheckbox")
                    {
                        _GameSettings.AmbientAnimations = _InterfaceHandler.GetCheckBoxByID(Event.Parameter4).Selected;
                    }
                    else
                    {
                        _GameSettings.AmbientAnimations = bool.Parse(Event.Parameter3);
                    }
                    break;
                case "showcompletedobjectives":
                    if (Event.Parameter3 == "GetValueFromCheckbox")
                    {
                        _GameSettings.ShowCompletedObjectives = _InterfaceHandler.GetCheckBoxByID(Event.Parameter4).Selected;
                    }
                    else
                    {
                        _GameSettings.ShowCompletedObjectives = bool.Parse(Event.Parameter3);
                    }
                    break;
                case "structureshadows":
                    if (Event.Parameter3 == "GetValueFromCheckbox")
                    {
                        _GameSettings.StructureShadows = _InterfaceHandler.GetCheckBoxByID(Event.Parameter4).Selected;
                    }
                    else
                    {
                        _GameSettings.StructureShadows = bool.Parse(Event.Parameter3);
                    }
                    break;
                case "unitshadows":
                    if (Event.Parameter3 == "GetValueFromCheckbox")
                    {
                        _GameSettings.UnitShadows = _InterfaceHandler.GetCheckBoxByID(Event.Parameter4).Selected;
                    }
                    else
                    {
                        _GameSettings.UnitShadows = bool.Parse(Event.Parameter3);
                    }
                    break;
                case "playsoundeffects":
                    if (Event.Parameter3 == "GetValueFromCheckbox")
                    {
                        _GameSettings.PlaySoundEffects = _InterfaceHandler.GetCheckBoxByID(Event.Parameter4).Selected;
                    }
                    else
                    {
                        _GameSettings.PlaySoundEffects = bool.Parse(Event.Parameter3);
                    }
                    break;
                case "playmusic":
                    if (Event.Parameter3 == "GetValueFromCheckbox")
                    {
                        _GameSettings.PlayMusic = _InterfaceHandler.GetCheckBoxByID(Event.Parameter4).Selected;
                    }
                    else
                    {
                        _GameSettings.PlayMusic = bool.Parse(Event.Parameter3);
                    }
                    break;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// True only when the mouse is strictly inside the box. For example, for x from 100 to 200,
        /// MX 100 and MX 200 are outside, while 101 and 199 are inside.
        /// </summary>
        public bool CheckIsOverButton(float X, float y, float X2, float Y2, int iMX, int iMY)
        {
            bool IsOver = false;
            if (((iMX > X) && (iMX < X2)) && ((iMY > y) && (iMY < Y2)))
            {
                IsOver = true;
            }
            return IsOver;
        }

        /// <summary>
        /// Breaks text into lines no wider than fMaxWidth, splitting only after spaces, and joins
        /// the lines with Environment.NewLine.
        /// </summary>
        public string WordWrapText(TVScreen2DText ScreenText,string sText, int iFontID, float fMaxWidth)
        {
            string sLine = null;
            float TextWidth = 0;
            float TextHeight = 0;
            string[] lines = null;
            int UBound = 0;
            int x = 0;
            string sNewText = null;
            string sWord = null;
            string sTemp = null;
            string[] separators = new string[] { "[*]" };

            ScreenText.TextureFont_GetTextSize(sText, iFontID, ref TextWidth, ref TextHeight);

            // Text that already fits is returned unchanged. Convert rounds the measured width to
            // the nearest whole number, with halves going to even, so a width of 100.5 still fits
            // within 100.
            if (Convert.ToInt64(TextWidth) <= fMaxWidth)
            {
                sLine = sText;
            }
            else
            {
                // Adds a marker after every space and splits on it, so each piece keeps its
                // trailing space. For example, "ab cd ef" gives "ab ", "cd ", "ef". Any "[*]"
                // already in the text also splits it and is removed.
                sText = sText.Replace(" ", " [*]");
                lines = sText.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
                UBound = lines.GetUpperBound(0);

                while (x <= UBound)
                {
                    sTemp = sWord + lines[x];
                    ScreenText.TextureFont_GetTextSize(sTemp, iFontID, ref TextWidth, ref TextHeight);

                    // A piece is added when the line stays within the width or when the line is
                    // still empty. This way a word wider than the limit gets a line of its own
                    // instead of stopping the loop. With fMaxWidth -1, every word ends up on its
                    // own line.
                    if (Convert.ToInt32(TextWidth) <= fMaxWidth || string.IsNullOrEmpty(sWord))
                    {
                        sWord = sWord + lines[x];
                        x++;
                    }
                    else
                    {
                        // Ends the current line without advancing x, so the same piece starts the
                        // next line on the following pass through the loop.
                        sNewText += sWord + Environment.NewLine;
                        sWord = "";
                        continue;
                    }
                }
                // Adds the last, unfinished line. The line breaks replace nothing, so each wrapped
                // line keeps its trailing space.
                sNewText += sWord;
                sLine = sNewText;
            }
            return sLine;
        }

        #endregion
    }
}
