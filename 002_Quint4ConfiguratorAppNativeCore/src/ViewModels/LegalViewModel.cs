/*
 * Exposes two commands that each export a bundled PDF through the assets service: one for the
 * terms document and one for the licence notice. Both go through OpenDocument, which raises the
 * TaskInProgress flag around the export.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Quint4ConfiguratorAppNativeCore.Services;

namespace Quint4ConfiguratorAppNativeCore.ViewModels
{
    public class LegalViewModel : BaseViewModel
    {
        private IAssetsService assetsService;
        private const string EulaDocumentName = "eula";
        private const string LicenceNoticeDocumentName = "licence";
        private const string PdfExtension = ".pdf";

        public IMvxCommand OpenTermsAndConditionsCommand { get; private set; }
        public IMvxCommand OpenLicenceNoticeCommand { get; private set; }

        public LegalViewModel(IAssetsService assetsService, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.assetsService = assetsService;

            OpenTermsAndConditionsCommand = new MvxCommand(() => OpenDocument(EulaDocumentName, PdfExtension));
            OpenLicenceNoticeCommand = new MvxCommand(() => OpenDocument(LicenceNoticeDocumentName, PdfExtension));
        }

        /// <summary>
        /// The asset is looked up by its bare name and exported under that name plus the extension,
        /// so "eula" is exported as "eula.pdf".
        /// </summary>
        private void OpenDocument(string documentName, string documentExtension)
        {
            TaskInProgress = true;
            assetsService.Export(documentName, documentName + documentExtension);
            TaskInProgress = false;
        }
    }
}
