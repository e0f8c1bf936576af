/*
 * Describes the image optimizer dialog a controller drives. The controller loads the original
 * image bytes and reads the chosen format, size and quality from the numeric and radio controls.
 * It hands back the re-encoded preview bytes. While encoding runs, it updates the size labels,
 * progress and save button.
 */
using System;
using BrameVel.BL.Helpers;

namespace BrameVel.WinFormGui.FrameworkForms
{
    public interface IImageOptimizerDialogView
    {
        IntPtr GetFormHandle();
        object GetParentWindow();
        object GetFormAsObject();
        ImageOptimizerDialogController GetController();
        ImageType SelectedImageType { get; set; }

        /// <summary>
        /// The original arrives both as raw bytes and as a decoded bitmap object, together with its
        /// image type.
        /// </summary>
        void SetOriginalImage(byte[] imgBytes, object orgBitmap, ImageType imageType);
        void FitPreviewImage();
        void DisplayContentUrl(string resourceUrl);

        int PreviewImageWidth { get; }
        int PreviewImageHeight { get; }
        int SelectedQuality { get;  }
        void DoClose();

        string OriginalFormatName { get; set; }
        string OriginalImageWidthText { get; set; }
        string OriginalImageHeightText { get; set; }
        string OriginalFileSizeText { get; set; }
        string PreviewFileSizeText { get; set; }
        void SetPreviewFileSizeColor(bool red);
        /// <summary>
        /// Each numeric control exposes minimum, maximum and value, so the controller can set the
        /// range before the value and keep the value inside it.
        /// </summary>
        decimal NupPreviewWidthMinimum{ get;  set;  }
        decimal NupPreviewWidthMaximum{ get;  set;  }
        decimal NupPreviewWidthValue { get;  set;  }
        decimal NupPreviewHeightMinimum{ get;  set;  }
        decimal NupPreviewHeightMaximum{ get;  set;  }
        decimal NupPreviewHeightValue { get;  set;  }
        decimal NupPreviewQualityMinimum{ get;  set;  }
        decimal NupPreviewQualityMaximum { get;  set; }
        decimal NupPreviewQualityValue { get;  set; }
        bool KeepRatio { get; }
       void SetPreviewBitmap(byte[] bytes, ImageType imageType);

        bool RadioButtonJPEG_Checked { get; set; }
        bool RadioButtonPNG_Checked { get; set; }
        bool RadioButtonWEPB_Checked { get; set; }
        void SetParamText(string text);
        bool ButtonSaveEnabled { get; set; }

        void MoveImageOriginal(float x, float y);
        void MoveImagePreview(float x, float y);
        void UpdateProgress(int percent);
        void ProgressVisibility(bool visible);
    }
}
