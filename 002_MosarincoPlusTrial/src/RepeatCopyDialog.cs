/*
 * Modal form that gathers repeat-copy settings: source start frame, loop length, target start
 * frame, copy count and two options. The owner fills the public fields with SetData and calls
 * ResetComponent to show them. OK parses the boxes, checks them against the owner's frame length,
 * and stores the results in the same public fields before calling the owner's RepeatCopyMethod.
 * The GET buttons and Cancel also go through the owner, which holds the current frame.
 */
using System;
using System.Windows.Forms;

namespace MosarincoPlus
{
    public partial class RepeatCopyDialog : Form
    {
        /// <summary>
        /// These hold the last values passed in through SetData or parsed by OK; the text boxes
        /// show them only after ResetComponent.
        /// </summary>
        public int srcStartFrame;
        public int trgStartFrame;
        public int loopLength;
        public int copies;
        public bool allLayers;
        public bool onlyFirst;
        public bool checkOK;

        MainForm owner;

        public RepeatCopyDialog(MainForm owner)
        {
            InitializeComponent();

            srcStartFrame = 0;
            trgStartFrame = 0;
            loopLength = 0;
            copies = 0;
            allLayers = false;
            onlyFirst = false;
            checkOK = false;

            this.owner = owner;
            // Labels come from MosLanguage, replacing the designer texts with those of the
            // selected interface language.
            SetComponentText();
        }

        void SetComponentText()
        {
            // Group 
            grpSource.Text = MosLanguage.RCSource;
            btnGetSrcFrame.Text = MosLanguage.RCGet;
            labelSrcStartFrame.Text = MosLanguage.RCSrcStartFrame;
            labelLoopLength.Text = MosLanguage.RCLoopLength;
            grpTarget.Text = MosLanguage.RCTarget;
            btnGetTrgFrame.Text = MosLanguage.RCGet;
            labelTrgStartFrame.Text = MosLanguage.RCTrgStartFrame;
            labelCopies.Text = MosLanguage.RCCopies;
            grpOption.Text = MosLanguage.RCAdvancedOption;
            // button
            checkAllLayers.Text = MosLanguage.RCAllLayersCopy;
            checkOnlyFirst.Text = MosLanguage.RCOnlyFirstNode;
            btnSetDefault.Text = MosLanguage.RCSetDefault;
            btnOK.Text = MosLanguage.RCRepeatCopy;
            btnCancel.Text = MosLanguage.RCCancel;
        }


        // RepeatCopy設定の更新
        public void SetData(int srcStartFrame, 
                            int trgStartFrame, 
                            int loopLength, 
                            int copies, 
                            bool allLayers,
                            bool onlyFirst)
        {
            this.srcStartFrame = srcStartFrame;
            this.trgStartFrame = trgStartFrame;
            this.loopLength = loopLength;
            this.copies = copies;
            this.allLayers = allLayers;
            this.onlyFirst = onlyFirst;
        }

        // RepeatCopy設定の再表示
        public void ResetComponent()
        {
            txtSrcStartFrame.Text = srcStartFrame.ToString();
            txtTrgStartFrame.Text = trgStartFrame.ToString();
            txtLoopLength.Text = loopLength.ToString();
            txtCopies.Text = copies.ToString();
            checkAllLayers.Checked = allLayers;
            checkOnlyFirst.Checked = onlyFirst;
        }

        /// <summary>
        /// Clears only the two option boxes; the frame and count boxes keep their values.
        /// </summary>
        private void btnSetDefault_Click(object sender, EventArgs e)
        {
            checkAllLayers.Checked = false;
            checkOnlyFirst.Checked = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
        
            // 入力エラーは、Try Catchで
            try
            {
                // Each field is assigned as soon as its box parses, so a later failure leaves the
                // earlier fields already updated.
                srcStartFrame = int.Parse(txtSrcStartFrame.Text);
                trgStartFrame = int.Parse(txtTrgStartFrame.Text);
                loopLength = int.Parse(txtLoopLength.Text);
                copies = int.Parse(txtCopies.Text);
                allLayers = checkAllLayers.Checked;
                onlyFirst = checkOnlyFirst.Checked;
                // 範囲入力のエラー
                if(loopLength <= 0 || loopLength > owner.GetFrameLength()) 
                {
                    MosLanguage.ShowError(MosLanguage.ErrRCLoopLength, "ERROR - " + MosLanguage.EditRepeatCopy);
                    return;
                }
                // Start frames must be frame indices 0..length-1 and copies must not be negative.
                // The exception sends these cases to the same handler and message as text that
                // fails to parse.
                if (srcStartFrame < 0 || srcStartFrame >= owner.GetFrameLength() ||
                    trgStartFrame < 0 || trgStartFrame >= owner.GetFrameLength() ||
                    copies < 0)
                {
                    throw new System.Exception(); // over嘘エラー 入力なしが入る直前に弾いている
                }
                // Runs only after every check has passed, so the public fields already hold the
                // parsed values.
                owner.RepeatCopyMethod();
            }
            catch (Exception)
            {
                // 入力なしエラー
                MosLanguage.ShowError(MosLanguage.ErrRCInput, "ERROR - " + MosLanguage.EditRepeatCopy);
                return;
            }
        }

        /// <summary>
        /// Copies the owner's current frame into both the field and its box, so OK parses the same
        /// value back.
        /// </summary>
        private void btnGetSrcFrame_Click(object sender, EventArgs e)
        {
            // 現在のフレーム設定を取得
            srcStartFrame = owner.GetFrame();
            txtSrcStartFrame.Text = srcStartFrame.ToString();
        }

        private void btnGetTrgFrame_Click(object sender, EventArgs e)
        {
            // 現在のフレーム設定を取得
            trgStartFrame = owner.GetFrame();
            txtTrgStartFrame.Text = trgStartFrame.ToString();
        }

        /// <summary>
        /// The dialog does not close itself here; it asks the owner through CloseRepeatCopy.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            owner.CloseRepeatCopy();
        }

    }
}
