/*
 * Abstract xUnit test base for both programs' main windows: each Fact here runs in every derived
 * class, which supplies the window, the menu names that differ and its own reading of nodes. Tests
 * reach the form's private fields by name through Ui reflection, press menu items and buttons
 * directly, and answer the confirmations these open with Ui.Modal's button list. A test usually
 * calls Open first, which shows the window and loads a generated frame folder through File > New,
 * then acts and asserts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

// A program's main window under test: its controls by name, its menu and its frame controls.
public abstract class Window : IDisposable
{
    /// <summary>
    /// The main window under test, set by Show(Form) and null until then, which Dispose allows for.
    /// </summary>
    protected Form form;

    protected T F<T>(string name)
    {
        // A wrong name makes GetField return null, so the read fails with a
        // NullReferenceException.
        return Ui.Get<T>(form, name);
    }

    protected void Click(string item)
    {
        F<ToolStripItem>(item).PerformClick();
    }

    protected void Show(Form main)
    {
        form = main;
        form.Show();
        // DoEvents lets the messages queued by showing the window be handled before the test acts.
        Application.DoEvents();
    }

    // File > New with the folder chosen in its dialog; what the program said after it.
    protected List<string> New(string folder)
    {
        F<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = folder;
        // No buttons are given, so every window opened is answered OK; the first one's words are
        // dropped, so New expects at least one window, else RemoveAt throws.
        List<string> said = Ui.Modal(() => Click(NewItem));
        said.RemoveAt(0);
        return said;
    }

    // A new project of ten 64 x 48 frames, or as asked.
    protected void Open(int frames = 10, int width = 64, int height = 48)
    {
        Show();
        New(Ui.Frames(frames, width, height));
    }

    // The mouse on the window at a point of the image, which is drawn at 186, 69.
    protected void Mouse(string what, MouseButtons button, int x, int y)
    {
        // Example: image point (10, 5) reaches the form as (196, 74).
        Ui.Mouse(form, what, button, 186 + x, 69 + y);
    }

    protected void Drag(int x1, int y1, int x2, int y2)
    {
        // Only press and release are sent, with no moves between, so the program sees a press at
        // the first point and a release at the second.
        Mouse("Down", MouseButtons.Left, x1, y1);
        Mouse("Up", MouseButtons.Left, x2, y2);
    }

    protected int Frame
    {
        // Reads the slider, so tests check that the program moved the bar and not only the number
        // field.
        get { return F<TrackBar>("frameBar").Value; }
    }

    protected void Go(int frame)
    {
        // NumericUpDown throws ArgumentOutOfRangeException outside its Minimum to Maximum, so
        // frame must be one the program allows.
        F<NumericUpDown>("frameNumeric").Value = frame;
    }

    public virtual void Dispose()
    {
        // xUnit makes a new instance for each test and disposes it after, so each test closes its
        // own window.
        if (form != null) form.Dispose();
    }

    protected abstract void Show();

    // The name of the File > New menu item.
    protected abstract string NewItem { get; }

    protected abstract bool HasProject { get; }

    protected abstract string Version { get; }

    // Edit > Skip frames: +10, -10, +100, -100.
    protected abstract string[] Skips { get; }

    // A node on the current layer at this frame.
    protected abstract void Key(int frame);

    // The node at this frame as its project text, or null.
    protected abstract string Node(int frame, int layer = 0);

    // Edit > Repeat copy, its fields filled in.
    protected Form RepeatCopy(string src, string length, string trg, string copies)
    {
        Click("repeatCopyToolStripMenuItem");
        // The dialog is returned with its fields filled but not confirmed, so the caller decides
        // how it closes.
        Form d = F<Form>("rcDialog");
        Ui.Get<TextBox>(d, "txtSrcStartFrame").Text = src;
        Ui.Get<TextBox>(d, "txtLoopLength").Text = length;
        Ui.Get<TextBox>(d, "txtTrgStartFrame").Text = trg;
        Ui.Get<TextBox>(d, "txtCopies").Text = copies;
        return d;
    }

    // The jobs both programs do alike.
    [Fact]
    public void Frames_SliderFieldSkipsAndNodeJumps()
    {
        Open(150, 8, 8);
        TrackBar bar = F<TrackBar>("frameBar");
        bar.Value = 5;
        // Setting Value in code raises no Scroll event, so OnScroll is called to act as the user's
        // drag.
        Ui.Call(bar, "OnScroll", EventArgs.Empty);
        Assert.Equal(5, F<NumericUpDown>("frameNumeric").Value);
        Go(7);
        Assert.Equal(7, Frame);

        var seen = new List<int>();
        foreach (int skip in new[] { 2, 2, 1, 3, 0, 3 })
        {
            // Trace from frame 7 with frames 0 to 149: +100 gives 107, +100 stops at 149, -10
            // gives 139, -100 gives 39, +10 gives 49, -100 stops at 0.
            Click(Skips[skip]);
            seen.Add(Frame);
        }
        Assert.Equal(new[] { 107, 149, 139, 39, 49, 0 }, seen);

        Key(3);
        Key(8);
        Go(5);
        // From frame 5 the nodes are 3 behind and 8 ahead, so next goes to 8, and prev from 8 goes
        // back to 3.
        Click("nextNodeToolStripMenuItem");
        Assert.Equal(8, Frame);
        F<Button>("prevNodeButton").PerformClick();
        Assert.Equal(3, Frame);
    }

    [Fact]
    public void Layers_DeleteAsksFirstAndRefusesTheLastLayer()
    {
        Open();
        // With no button named, the message is answered OK and only its ending is checked.
        Assert.EndsWith("This is a last layer", Ui.Modal(() => Click("deleteLayerToolStripMenuItem"))[0]);
        Click("createNewLayerToolStripMenuItem");
        Ui.Modal(() => Click("deleteLayerToolStripMenuItem"), "No");
        // The label reads current layer and layer count, counting from 1.
        Assert.Equal("2 / 2", F<Label>("layerNoNum").Text);
        Ui.Modal(() => Click("deleteLayerToolStripMenuItem"), "Yes");
        Assert.Equal("1 / 1", F<Label>("layerNoNum").Text);
    }

    [Fact]
    public void Layers_UpAndDownSwapTheCurrentLayerWithItsNeighbour()
    {
        Open();
        Key(0);
        Click("createNewLayerToolStripMenuItem");
        // The new empty layer is current, so moving it down puts the keyed layer at index 1; Node
        // counts layers from 0.
        Click("downLayerToolStripMenuItem");
        Assert.Equal("1 / 2", F<Label>("layerNoNum").Text);
        Assert.Null(Node(0, 0));
        Assert.NotNull(Node(0, 1));
        Click("upLayerToolStripMenuItem");
        Assert.Equal("2 / 2", F<Label>("layerNoNum").Text);
        Assert.NotNull(Node(0, 0));
    }

    [Fact]
    public void CloseAndExit_EachAskFirst()
    {
        Open();
        Ui.Modal(() => Click("closeProjectToolStripMenuItem"), "No");
        Assert.True(HasProject);
        Assert.Equal(new[] { "Do you CLOSE this project?" }, Ui.Modal(() => Click("closeProjectToolStripMenuItem"), "Yes"));
        Assert.False(HasProject);

        Ui.Modal(() => Click("exitApplicationToolStripMenuItem"), "No");
        Assert.False(form.IsDisposed);
        Assert.Equal(new[] { "Do you EXIT application?" }, Ui.Modal(() => Click("exitApplicationToolStripMenuItem"), "Yes"));
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void Output_ShowsOnlyTheTrialNotice()
    {
        Open();
        Assert.Equal(new[] { "You cannot use Output method.\nThis is trial version." }, Ui.Modal(() => Click("outputToolStripMenuItem")));
    }

    [Fact]
    public void About_ShowsTheIconAndTheVersion()
    {
        Show();
        string version = null;
        Image icon = null;
        // The look action reads the About window while it is still open, before Modal clicks OK on
        // it.
        Ui.Modal(() => Click("aboutToolStripMenuItem"), f =>
        {
            version = Ui.Get<Label>(f, "labelVersion").Text;
            icon = Ui.Get<PictureBox>(f, "picIcon").Image;
        });
        Assert.Equal(Version, version);
        Assert.NotNull(icon);
    }
}
