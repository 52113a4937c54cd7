/*
 * Modal dialog that converts a batch of models one after another and reports whether the user
 * cancelled. Convert stores the list and blocks in ShowDialog; OnShown starts the first file, and
 * each creator's finished event re-enters ConvertNextModel, which records the previous file's
 * result from errorCount, advances the index and starts the next creator. Cancel asks the running
 * creator to abort and sets a flag that the next pass checks to delete the partial output and
 * close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UIBase.Controller;
using UIBase.View;
using log4net;
using System.IO;
using UIBase;
using _3DML.Api;

namespace ImportFBXTool
{
    public partial class ProcessingForm : DialogView
    {
        ILog logger = Logger.CreateLoggerForCurrentClass();
        List<FBXModel> _models;
        /// <summary>
        /// Index of the file being converted; -1 before the first start, so the first pass has no
        /// result to record.
        /// </summary>
        int currentModelIndex;
        string labelFormat;
        _3DMLCreator currentCreator;
        bool abortRequested;
        int errorCount;

        public ProcessingForm()
        {
            InitializeComponent();
            UIStyleManager.StyleAsDialog(this);
            
            labelFormat = lblProgress.Text;
        }

        internal bool Convert(List<FBXModel> models)
        {
            abortRequested = false;
            _models = models;
            currentModelIndex = -1;
            ShowDialog();
            // ShowDialog returns only after Close, so this reflects whether Cancel was pressed
            // during the run.
            return !abortRequested;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ConvertNextModel();
        }

        private void ConvertNextModel()
        {
            if (abortRequested)
            {
                //Deleting file if exists.
                if (File.Exists(_models[currentModelIndex].OutputPath))
                    File.Delete(_models[currentModelIndex].OutputPath);
                
                Close();
                return;
            }

            if (currentModelIndex > -1)
            {
                // A file counts as converted when its creator reported no errors, even if it gave
                // warnings.
                _models[currentModelIndex].ConversionSucceded = errorCount == 0;
            }

            currentModelIndex++;
            if (currentModelIndex >= _models.Count)
            {
                Close();
                return;
            }

            errorCount = 0;

            lblProgress.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, labelFormat, (currentModelIndex + 1), _models.Count);

            var currentModel = _models[currentModelIndex];
            currentCreator = new _3DMLCreator();
            currentCreator.OnError += creator_OnError;
            currentCreator.OnProgress += creator_OnProgress;
            currentCreator.OnWarning += creator_OnWarning;
            currentCreator.OnFinished += creator_OnFinished;

            // Reproject works on one-element arrays and the result is read back from x[0] and
            // y[0]; when X or Y is missing both stay 0 and no reprojection happens.
            var x = new[] { currentModel.X ?? 0 };
            var y = new[] { currentModel.Y ?? 0 };
            bool unlocated = true;
            if (currentModel.X != null && currentModel.Y != null)
            {
                unlocated = false;
                // The center is converted from the model's chosen projection to projection 4326
                // before it reaches the creator.
                using (var projector = currentModel.Projection.GetProjector(new Projection(4326)))
                {
                    projector.Reproject(x, y);
                }
            }

            currentCreator.AddBIMDataSource(currentModel.Title,
                                            currentModel.InputPath,
                                            x[0],
                                            y[0],
                                            currentModel.Altitude,
                                            currentModel.Scale,
                                            null,
                                            currentModel.AltitudeUnits == AltitudeUnits.Meter
                                            ? AltitudeUnitTypeCode.Meter
                                            : AltitudeUnitTypeCode.Foot,
                                            currentModel.PalettePath);

            var newProj = new Projection(x[0], y[0]);
            // For an unlocated model the point is (0, 0) and the projection is labelled Unlocated.
            if (unlocated)
                newProj.SetDescription("Unlocated");
            currentCreator.ProjectionWKT = newProj.WKT;
            if (File.Exists(currentModel.OutputPath))
            {
                try
                {
                    File.Delete(currentModel.OutputPath);
                }
                catch (Exception exc)
                {
                    // The failure is counted, so the recursive pass marks this file failed with
                    // errorCount 1 and moves on without starting this creator.
                    creator_OnError(exc.Message);
                    ConvertNextModel();
                    return;
                }
            }
            currentCreator.BeginCreation(currentModel.OutputPath);
        }

        void creator_OnFinished()
        {
            // Invoke runs the next step on the form's thread, whichever thread raises the event.
            Invoke(new MethodInvoker(ConvertNextModel));
        }

        void creator_OnWarning(string error)
        {
            logger.WarnSL(error);
        }

        void creator_OnProgress(double progress)
        {
            Invoke(new MethodInvoker(() =>
                {
                    // A fraction such as 0.457 becomes 45, as the cast truncates.
                    progressBarX.Value = (int)(progress * 100);
                }));
        }

        void creator_OnError(string error)
        {
            errorCount++;
            logger.Error(error);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (currentCreator != null)
            {
                // The flag alone does not close the dialog; that happens when the aborted creator
                // raises its finished event and ConvertNextModel sees the flag.
                currentCreator.RequestAbort();
            }
            abortRequested = true;
        }
    }
}
