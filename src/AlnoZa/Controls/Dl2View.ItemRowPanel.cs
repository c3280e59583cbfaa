/*
 * Builds one row of a Dl2View by copying a template panel: the row takes the template's size and
 * cursor, and the owning view's font and back color. Each child of the template that is an
 * IconButton, ThumbPictureBox, LinkLabel or PictureBox is re-created, and children with known
 * names are kept in role fields with their own click handlers. Children of any other type are
 * dropped. When an item is given, the row shows its formatted title, follows its field-update and
 * change events, and configures field types. Without an item, the row is disabled. Clicks are
 * passed on to the owning view, and leaving the row ends a rename.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlnoZa.Utils;

namespace AlnoZa.Controls
{
    public partial class Dl2View : UserControl, ILoggable
    {
        private sealed partial class ItemRowPanel : Panel, IDisposable
        {
            /// <summary>
            /// The list, dictionary and Caption are set first, before any later step runs. A null
            /// dliItem is allowed: the row is still built from the template, but it stays empty and
            /// disabled and subscribes to no item events.
            /// </summary>
            public ItemRowPanel(Dl2View view, DliItem dliItem, Panel template, bool highlighted) {
                InitializeRuntime();
                Labels = new List<Label>();
                ControlIndices = new Dictionary<Control, int>();
                Caption = "";
                PrepareControl(this);
                if (dliItem != null) {
                    // GetTitle is called twice. A null or empty title leaves Caption as the empty
                    // string; any other title goes through FormatTitle.
                    Caption = IsNullOrEmpty(GetTitle(dliItem)) ? "" : FormatTitle(GetTitle(dliItem));
                }
                SetDoubleBuffered(this, true);
                owner = view;
                item = dliItem;
                Highlighted = highlighted;
                SetFont(this, GetFont(view));
                SetBackColor(this, GetBackColor(view));
                SetCursor(this, GetCursor(template));
                AddMouseDown(this, new MouseEventHandler(HandleMouseDown));
                AddMouseClick(this, new MouseEventHandler(HandleMouseClick));
                AddKeyDown(this, new KeyEventHandler(HandleKeyDown));
                AddLeave(this, new EventHandler(HandleDetailsChanged));
                SetSize(this, new Size(GetWidth(template), GetHeight(template)));

                // The row subscribes to two item notifications: field updates go to
                // OnFieldUpdated, and the item's Changed event goes to HandleRefresh.
                if (dliItem != null) {
                    ((DliItem)item).FieldUpdatedEventHandler += new EventHandler<FieldUpdatedEventArgs>(OnFieldUpdated);
                    AddChanged(item, new EventHandler(HandleRefresh));
                }

                // The row is enabled only when an item was supplied.
                SetEnabled(this, !(dliItem == null));
                // The MouseUp event is wired to the handler named OnItemMouseDown.
                AddMouseUp(this, new MouseEventHandler(OnItemMouseDown));
                AddPaint(this, new PaintEventHandler(DrawItem));

                // The template's children are walked with an explicit enumerator. The finally
                // block disposes it when it implements IDisposable, as a foreach loop would.
                IEnumerator controls = (IEnumerator)GetEnumerator(GetChildControls(template));
                try {
                    while (AdvanceEnumerator(controls)) {
                        Control source = (Control)GetCurrent(controls);
                        Control copy = null;

                        // An IconButton copy is always created and added, even when its name is
                        // null. The name only decides whether it also fills a role field.
                        if (source is IconButton) {
                            IconButton sourceButton = source as IconButton;
                            IconButton button = new IconButton();
                            copy = button;
                            string name = (string)GetName(source);
                            if (name != null) {
                                // Each role accepts either of two names from the string table. The
                                // button stored as InfoButton runs OnRemoveClicked on both click
                                // and double-click.
                                if (StringEquals(name, StringResources.StringTable.GetString(2216)) || StringEquals(name, StringResources.StringTable.GetString(2238))) {
                                    InfoButton = button;
                                    AddClick(InfoButton, new EventHandler(OnRemoveClicked));
                                    AddDoubleClick(InfoButton, new EventHandler(OnRemoveClicked));
                                }
                                else if (StringEquals(name, StringResources.StringTable.GetString(2262)) || StringEquals(name, StringResources.StringTable.GetString(2282))) {
                                    DetailsButton = button;
                                    AddClick(DetailsButton, new EventHandler(OnStartPauseClicked));
                                }
                                else if (StringEquals(name, StringResources.StringTable.GetString(2304)) || StringEquals(name, StringResources.StringTable.GetString(2326))) {
                                    // The template button's back color and border color are saved
                                    // in i4nVp4CEON and BorderColor before the copy is hidden and
                                    // wired to OnFormatClicked.
                                    MenuButton = button;
                                    i4nVp4CEON = GetBackColor(source);
                                    BorderColor = GetBorderColor(sourceButton);
                                    SetVisible(MenuButton, false);
                                    AddClick(MenuButton, new EventHandler(OnFormatClicked));
                                }
                            }

                            // Every IconButton copy receives the full set of image, color, border,
                            // padding and behavior settings from its source, whatever its role.
                            SetImage(button, GetImage(sourceButton));
                            SetHoverImage(button, GetHoverImage(sourceButton));
                            SetPressedImage(button, GetPressedImage(sourceButton));
                            SetTag(button, GetTag(sourceButton));
                            SetDisabledImage(button, GetDisabledImage(sourceButton));
                            SetCheckedImage(button, GetCheckedImage(sourceButton));
                            SetCheckedHoverImage(button, GetCheckedHoverImage(sourceButton));
                            SetImageAlign(button, GetImageAlign(sourceButton));
                            SetTextAlign(button, GetTextAlign(sourceButton));
                            SetToolTip(button, GetToolTip(sourceButton));
                            SetButtonMode(button, GetButtonMode(sourceButton));
                            SetChecked(button, GetChecked(sourceButton));
                            SetNormalColor(button, GetNormalColor(sourceButton));
                            SetHoverColor(button, GetHoverColor(sourceButton));
                            SetPressedColor(button, GetPressedColor(sourceButton));
                            SetBorderColor(button, GetBorderColor(sourceButton));
                            SetBorderWidth(button, GetBorderWidth(sourceButton));
                            SetCornerRadius(button, GetCornerRadius(sourceButton));
                            SetTextColor(button, GetTextColor(sourceButton));
                            SetHoverTextColor(button, GetHoverTextColor(sourceButton));
                            SetPadding(button, GetPadding(sourceButton));
                            SetImagePadding(button, GetImagePadding(sourceButton));
                            SetAutoCheck(button, GetAutoCheck(sourceButton));
                            SetFlat(button, GetFlat(sourceButton));
                            SetAutoSize(button, GetAutoSize(sourceButton));
                        }
                        else if (source is ThumbPictureBox) {
                            // For this type and the next two, a null name hits continue before the
                            // copy is added, so an unnamed control of these types is never placed
                            // on the row.
                            copy = new ThumbPictureBox();
                            string name = (string)GetName(source);
                            if (name == null) {
                                continue;
                            }
                            if (StringEquals(name, StringResources.StringTable.GetString(2350)) || StringEquals(name, StringResources.StringTable.GetString(2370))) {
                                PercentLabel = copy as ThumbPictureBox;
                                SetText(PercentLabel, GetText(source as ThumbPictureBox));
                                // The role copy gets a new 7.5-point regular font, whose family
                                // comes from the string table, and its click runs OnPlayClicked.
                                SetTextFont(PercentLabel, new Font(StringResources.StringTable.GetString(2392), 7.5f, FontStyle.Regular));
                                SetLabelColor(PercentLabel, GetLabelColor(source as ThumbPictureBox));
                                AddClick(PercentLabel, new EventHandler(OnPlayClicked));
                                SetVisible(PercentLabel, false);
                            }
                        }
                        else if (source is LinkLabel) {
                            copy = new LinkLabel();
                            string name = (string)GetName(source);
                            if (name == null) {
                                continue;
                            }
                            if (StringEquals(name, StringResources.StringTable.GetString(2408)) || StringEquals(name, StringResources.StringTable.GetString(2432))) {
                                TitleLink2 = copy as LinkLabel;
                                SetCursor(TitleLink2, GetHandCursor());
                                SetLinkColor(TitleLink2, GetLinkColor(source as LinkLabel));
                                // The active link color is set to the link color just copied, so
                                // both colors match.
                                SetActiveLinkColor(TitleLink2, GetLinkColor(TitleLink2));
                                SetLocation(TitleLink2, GetLocation(source));
                                SetAutoSize(TitleLink2, true);
                                SetTabStop(TitleLink2, false);
                                AddClick(TitleLink2, new EventHandler(OnFormatClicked));
                            }
                        }
                        else if (source is PictureBox) {
                            copy = new PictureBox();
                            string name = (string)GetName(source);
                            if (name == null) {
                                continue;
                            }
                            if (StringEquals(name, StringResources.StringTable.GetString(2458)) || StringEquals(name, StringResources.StringTable.GetString(2478))) {
                                IconBox = copy as PictureBox;
                                SetText(IconBox, GetText(source as PictureBox));
                                SetLocation(IconBox, GetLocation(source));
                                SetVisible(IconBox, true);
                            }
                        }

                        // Controls of any type not handled above leave copy null and are skipped.
                        if (copy == null) {
                            continue;
                        }

                        // The copy is added to this panel first, then gets the common properties.
                        // These run after the type-specific setup, so a property set in both
                        // places, such as visibility or location, is written again from the
                        // template.
                        SetName(copy, GetName(source));
                        AddControl(GetControls(this), copy);
                        SetBackColor(copy, GetBackColor(source));
                        SetCursor(copy, GetCursor(source));
                        SetLocation(copy, GetLocation(source));
                        SetVisible(copy, GetVisible(source));
                        SetText(copy, GetText(source));
                        SetFont(copy, GetFont(source));
                        SetTag(copy, GetTag(source));
                    }
                }
                finally {
                    IDisposable disposable = controls as IDisposable;
                    if (disposable != null) {
                        DisposeObject(disposable);
                    }
                }

                // These steps run only after every child has been copied and the role fields
                // assigned.
                ArrangeControls();
                BuildDetails();
                BuildLayout();
                UpdateButtons();
                InitializeComponents();
                UpdateColors();

                // Field types are configured only when an item exists.
                if (dliItem != null) {
                    ConfigureFieldTypes();
                }
            }

            /// <summary>
            /// A Changed notification from the item is handled by HandleItemClick.
            /// </summary>
            private void HandleRefresh(object sender, EventArgs args) {
                HandleItemClick();
            }

            /// <summary>
            /// When focus leaves the row, EndRename runs with the same sender and arguments.
            /// </summary>
            private void HandleDetailsChanged(object sender, EventArgs args) {
                EndRename(sender, args);
            }

            /// <summary>
            /// Mouse clicks on the row are passed to the owning view with the original arguments.
            /// </summary>
            private void HandleMouseClick(object sender, MouseEventArgs args) {
                RaiseOwnerMouseClick(owner, args);
            }
        }
    }
}
