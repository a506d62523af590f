namespace PartnerApi.DalneNex
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public enum FlowUnit
    {
        [System.Runtime.Serialization.EnumMember(Value = @"unit_default")]
        Unit_default = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"unit_qv_ls")]
        Unit_qv_ls = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"unit_qv_m3s")]
        Unit_qv_m3s = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"unit_qv_m3h")]
        Unit_qv_m3h = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"unit_qv_lmin")]
        Unit_qv_lmin = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"unit_qv_lh")]
        Unit_qv_lh = 5,
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public interface IPartnerApiClient
    {
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<PressureDrop> ApiQpdPressuredropAsync(System.Guid productId, SystemTypeId systemTypeId, float qv, float fanSpeed);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        PressureDrop ApiQpdPressuredrop(System.Guid productId, SystemTypeId systemTypeId, float qv, float fanSpeed);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<PressureDrop> ApiQpdPressuredropAsync(System.Guid productId, SystemTypeId systemTypeId, float qv, float fanSpeed, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<OptimalFanSpeed> ApiQpdOptimalfanspeedAsync(System.Guid productId, SystemTypeId2 systemTypeId, float qv, float dpTot);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        OptimalFanSpeed ApiQpdOptimalfanspeed(System.Guid productId, SystemTypeId2 systemTypeId, float qv, float dpTot);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<OptimalFanSpeed> ApiQpdOptimalfanspeedAsync(System.Guid productId, SystemTypeId2 systemTypeId, float qv, float dpTot, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Airspread> ApiGeometryAirspreadAsync(System.Guid productId);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        Airspread ApiGeometryAirspread(System.Guid productId);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Airspread> ApiGeometryAirspreadAsync(System.Guid productId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiAttachmentAsync(System.Guid manufacturerId, System.Guid attachmentId, string filename);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiAttachment(System.Guid manufacturerId, System.Guid attachmentId, string filename);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiAttachmentAsync(System.Guid manufacturerId, System.Guid attachmentId, string filename, System.Threading.CancellationToken cancellationToken);

        /// <param name="qmodelIdPrefix">Search term, case sensitive</param>
        /// <returns>All manufacturer attachments matching QModelIdPrefix</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<QModelAttachmentInformation>> ApiAttachmentQmodelSearchPrefixAsync(System.Guid manufacturerId, string qmodelIdPrefix);

        /// <param name="qmodelIdPrefix">Search term, case sensitive</param>
        /// <returns>All manufacturer attachments matching QModelIdPrefix</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<QModelAttachmentInformation> ApiAttachmentQmodelSearchPrefix(System.Guid manufacturerId, string qmodelIdPrefix);

        /// <param name="qmodelIdPrefix">Search term, case sensitive</param>
        /// <returns>All manufacturer attachments matching QModelIdPrefix</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<QModelAttachmentInformation>> ApiAttachmentQmodelSearchPrefixAsync(System.Guid manufacturerId, string qmodelIdPrefix, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiDiagramAsync(System.Guid productId, string variantQpdId, Type type, string header, int? sizeX, int? sizeY, float? x, float? y, FlowUnit? flowUnit, PressureUnit? pressureUnit, PowerUnit? powerUnit, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiDiagram(System.Guid productId, string variantQpdId, Type type, string header, int? sizeX, int? sizeY, float? x, float? y, FlowUnit? flowUnit, PressureUnit? pressureUnit, PowerUnit? powerUnit, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiDiagramAsync(System.Guid productId, string variantQpdId, Type type, string header, int? sizeX, int? sizeY, float? x, float? y, FlowUnit? flowUnit, PressureUnit? pressureUnit, PowerUnit? powerUnit, string backgroundColor, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDimensionsGetAsync(System.Guid productId, string variantQpdId, int? sizeX, int? sizeY, float? viewHorizontal, float? viewVertical, bool? showLabels, ViewPosition? viewPosition, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometryDimensionsGet(System.Guid productId, string variantQpdId, int? sizeX, int? sizeY, float? viewHorizontal, float? viewVertical, bool? showLabels, ViewPosition? viewPosition, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDimensionsGetAsync(System.Guid productId, string variantQpdId, int? sizeX, int? sizeY, float? viewHorizontal, float? viewVertical, bool? showLabels, ViewPosition? viewPosition, string backgroundColor, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDimensionsGetAsync(System.Guid productId, int? sizeX, int? sizeY, float? viewHorizontal, float? viewVertical, bool? showLabels, ViewPosition2? viewPosition, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometryDimensionsGet(System.Guid productId, int? sizeX, int? sizeY, float? viewHorizontal, float? viewVertical, bool? showLabels, ViewPosition2? viewPosition, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDimensionsGetAsync(System.Guid productId, int? sizeX, int? sizeY, float? viewHorizontal, float? viewVertical, bool? showLabels, ViewPosition2? viewPosition, string backgroundColor, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDimensionsGetAsync(string query);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometryDimensionsGet(string query);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDimensionsGetAsync(string query, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDxfGetAsync(System.Guid productId, string variantQpdId, string filename);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometryDxfGet(System.Guid productId, string variantQpdId, string filename);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDxfGetAsync(System.Guid productId, string variantQpdId, string filename, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDxfGetAsync(System.Guid productId, string filename);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometryDxfGet(System.Guid productId, string filename);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDxfGetAsync(System.Guid productId, string filename, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDxfGetAsync(string query);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometryDxfGet(string query);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryDxfGetAsync(string query, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Get Soundpower Spectrum.
        /// </summary>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<float>> ApiCalculationFlowVentilationSoundpowerAsync(System.Guid productId, float qv, float dp);

        /// <summary>
        /// Get Soundpower Spectrum.
        /// </summary>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<float> ApiCalculationFlowVentilationSoundpower(System.Guid productId, float qv, float dp);

        /// <summary>
        /// Get Soundpower Spectrum.
        /// </summary>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<float>> ApiCalculationFlowVentilationSoundpowerAsync(System.Guid productId, float qv, float dp, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Get Soundpressure Spectrum.
        /// </summary>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<float> ApiCalculationFlowVentilationSoundpressureAsync(System.Guid productId, float qv, float dp);

        /// <summary>
        /// Get Soundpressure Spectrum.
        /// </summary>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        float ApiCalculationFlowVentilationSoundpressure(System.Guid productId, float qv, float dp);

        /// <summary>
        /// Get Soundpressure Spectrum.
        /// </summary>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<float> ApiCalculationFlowVentilationSoundpressureAsync(System.Guid productId, float qv, float dp, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Get Pressuredrop
        /// </summary>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<float> ApiCalculationFlowVentilationTotalpressuredropAsync(System.Guid productId, float qv, float pos);

        /// <summary>
        /// Get Pressuredrop
        /// </summary>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        float ApiCalculationFlowVentilationTotalpressuredrop(System.Guid productId, float qv, float pos);

        /// <summary>
        /// Get Pressuredrop
        /// </summary>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<float> ApiCalculationFlowVentilationTotalpressuredropAsync(System.Guid productId, float qv, float pos, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometry2dGetAsync(System.Guid productId, string variantQpdId, ViewPosition3? viewPosition, int? sizeX, int? sizeY, LodLevel? lodLevel, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometry2dGet(System.Guid productId, string variantQpdId, ViewPosition3? viewPosition, int? sizeX, int? sizeY, LodLevel? lodLevel, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometry2dGetAsync(System.Guid productId, string variantQpdId, ViewPosition3? viewPosition, int? sizeX, int? sizeY, LodLevel? lodLevel, string backgroundColor, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometry2dGetAsync(System.Guid productId, ViewPosition4? viewPosition, int? sizeX, int? sizeY, LodLevel2? lodLevel, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometry2dGet(System.Guid productId, ViewPosition4? viewPosition, int? sizeX, int? sizeY, LodLevel2? lodLevel, string backgroundColor);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometry2dGetAsync(System.Guid productId, ViewPosition4? viewPosition, int? sizeX, int? sizeY, LodLevel2? lodLevel, string backgroundColor, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometry2dGetAsync(string query);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometry2dGet(string query);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometry2dGetAsync(string query, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestManufacturerBase>> ApiManufacturersGetAsync(int? pagingSize, int? pagingFrom);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<RestManufacturerBase> ApiManufacturersGet(int? pagingSize, int? pagingFrom);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestManufacturerBase>> ApiManufacturersGetAsync(int? pagingSize, int? pagingFrom, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestManufacturer> ApiManufacturersGetAsync(System.Guid manufacturerId, int? pagingSize, int? pagingFrom);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        RestManufacturer ApiManufacturersGet(System.Guid manufacturerId, int? pagingSize, int? pagingFrom);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestManufacturer> ApiManufacturersGetAsync(System.Guid manufacturerId, int? pagingSize, int? pagingFrom, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestProduct> ApiProductsGetAsync(System.Guid productId);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        RestProduct ApiProductsGet(System.Guid productId);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestProduct> ApiProductsGetAsync(System.Guid productId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns the top-level parent product given an encoded QPD ID or external reference
        /// </summary>
        /// <param name="encodedProductQpdId">Base64 Encoded QPD ID of the top-level parent product</param>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestProduct> ApiProductsQpdidProductclassAsync(string encodedProductQpdId, string productClassName);

        /// <summary>
        /// Returns the top-level parent product given an encoded QPD ID or external reference
        /// </summary>
        /// <param name="encodedProductQpdId">Base64 Encoded QPD ID of the top-level parent product</param>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        RestProduct ApiProductsQpdidProductclass(string encodedProductQpdId, string productClassName);

        /// <summary>
        /// Returns the top-level parent product given an encoded QPD ID or external reference
        /// </summary>
        /// <param name="encodedProductQpdId">Base64 Encoded QPD ID of the top-level parent product</param>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestProduct> ApiProductsQpdidProductclassAsync(string encodedProductQpdId, string productClassName, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestProduct> ApiProductsGetAsync(System.Guid manufacturerId, string articleNumber);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        RestProduct ApiProductsGet(System.Guid manufacturerId, string articleNumber);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestProduct> ApiProductsGetAsync(System.Guid manufacturerId, string articleNumber, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestProduct> ApiProductsBase64Async(System.Guid manufacturerId, string base64EncodedArticleNumber);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        RestProduct ApiProductsBase64(System.Guid manufacturerId, string base64EncodedArticleNumber);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestProduct> ApiProductsBase64Async(System.Guid manufacturerId, string base64EncodedArticleNumber, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns the permalink of the product
        /// </summary>
        /// <param name="encodedProductQpdId">Base64 Encoded QPD ID of the product</param>
        /// <param name="encodedVariantQpdId">Base64 Encoded QPD ID of the product</param>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestPermalink> ApiProductsPermalinkAsync(string productClassName, string encodedProductQpdId, string encodedVariantQpdId);

        /// <summary>
        /// Returns the permalink of the product
        /// </summary>
        /// <param name="encodedProductQpdId">Base64 Encoded QPD ID of the product</param>
        /// <param name="encodedVariantQpdId">Base64 Encoded QPD ID of the product</param>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        RestPermalink ApiProductsPermalink(string productClassName, string encodedProductQpdId, string encodedVariantQpdId);

        /// <summary>
        /// Returns the permalink of the product
        /// </summary>
        /// <param name="encodedProductQpdId">Base64 Encoded QPD ID of the product</param>
        /// <param name="encodedVariantQpdId">Base64 Encoded QPD ID of the product</param>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RestPermalink> ApiProductsPermalinkAsync(string productClassName, string encodedProductQpdId, string encodedVariantQpdId, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestProduct>> ApiProductsVariantsAsync(string encodedVariantQpdId, string productClassName);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<RestProduct> ApiProductsVariants(string encodedVariantQpdId, string productClassName);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestProduct>> ApiProductsVariantsAsync(string encodedVariantQpdId, string productClassName, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestProduct>> ApiProductsPostAsync(ProductsRequest request);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<RestProduct> ApiProductsPost(ProductsRequest request);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestProduct>> ApiProductsPostAsync(ProductsRequest request, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ProductVariantAdditionalData> ApiProductsAdditionaldataAsync(ProductVariantAdditionalDataRequest request);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        ProductVariantAdditionalData ApiProductsAdditionaldata(ProductVariantAdditionalDataRequest request);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ProductVariantAdditionalData> ApiProductsAdditionaldataAsync(ProductVariantAdditionalDataRequest request, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestProduct>> ApiProductsProductcodeAsync(System.Guid manufacturerId, string productCodeAsBase64);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<RestProduct> ApiProductsProductcode(System.Guid manufacturerId, string productCodeAsBase64);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestProduct>> ApiProductsProductcodeAsync(System.Guid manufacturerId, string productCodeAsBase64, System.Threading.CancellationToken cancellationToken);

        /// <param name="qmodelIdPrefix">Search term, case sensitive</param>
        /// <returns>All products matching attachments QModelIdPrefix for manufacturerId. Only QModel(2013) attachments are searched.</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<QModelAttachmentInformation>> ApiProductsQmodelSearchPrefixAsync(System.Guid manufacturerId, string qmodelIdPrefix);

        /// <param name="qmodelIdPrefix">Search term, case sensitive</param>
        /// <returns>All products matching attachments QModelIdPrefix for manufacturerId. Only QModel(2013) attachments are searched.</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<QModelAttachmentInformation> ApiProductsQmodelSearchPrefix(System.Guid manufacturerId, string qmodelIdPrefix);

        /// <param name="qmodelIdPrefix">Search term, case sensitive</param>
        /// <returns>All products matching attachments QModelIdPrefix for manufacturerId. Only QModel(2013) attachments are searched.</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<QModelAttachmentInformation>> ApiProductsQmodelSearchPrefixAsync(System.Guid manufacturerId, string qmodelIdPrefix, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SelectionToolProductInfo>> ApiSelectiontoolsManufacturerClassidAsync(System.Guid manufacturerGuid, string productClassId, string locale, string marketArea);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<SelectionToolProductInfo> ApiSelectiontoolsManufacturerClassid(System.Guid manufacturerGuid, string productClassId, string locale, string marketArea);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SelectionToolProductInfo>> ApiSelectiontoolsManufacturerClassidAsync(System.Guid manufacturerGuid, string productClassId, string locale, string marketArea, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SelectionToolProductInfo>> ApiSelectiontoolsManufacturerClassnameAsync(System.Guid manufacturerGuid, string productClassName, string locale, string marketArea);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<SelectionToolProductInfo> ApiSelectiontoolsManufacturerClassname(System.Guid manufacturerGuid, string productClassName, string locale, string marketArea);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SelectionToolProductInfo>> ApiSelectiontoolsManufacturerClassnameAsync(System.Guid manufacturerGuid, string productClassName, string locale, string marketArea, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SelectionToolProductResponse>> ApiSelectiontoolsProductsVariantsAsync(System.Guid productReference, string marketArea, string locale);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<SelectionToolProductResponse> ApiSelectiontoolsProductsVariants(System.Guid productReference, string marketArea, string locale);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SelectionToolProductResponse>> ApiSelectiontoolsProductsVariantsAsync(System.Guid productReference, string marketArea, string locale, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SelectionToolProductResponse> ApiSelectiontoolsProductsProductAsync(System.Guid externalReference, string marketArea, string locale);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        SelectionToolProductResponse ApiSelectiontoolsProductsProduct(System.Guid externalReference, string marketArea, string locale);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SelectionToolProductResponse> ApiSelectiontoolsProductsProductAsync(System.Guid externalReference, string marketArea, string locale, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns variant data. ExternalReference is used when resolving the product to return.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SelectionToolProductResponse> ApiSelectiontoolsProductsVariantAsync(System.Guid externalReference, string marketArea, string locale);

        /// <summary>
        /// Returns variant data. ExternalReference is used when resolving the product to return.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        SelectionToolProductResponse ApiSelectiontoolsProductsVariant(System.Guid externalReference, string marketArea, string locale);

        /// <summary>
        /// Returns variant data. ExternalReference is used when resolving the product to return.
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SelectionToolProductResponse> ApiSelectiontoolsProductsVariantAsync(System.Guid externalReference, string marketArea, string locale, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SelectionToolProductResponse> ApiSelectiontoolsProductsProductVariantbysuffixAsync(System.Guid externalReference, string variantSuffix, string marketArea, string locale);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        SelectionToolProductResponse ApiSelectiontoolsProductsProductVariantbysuffix(System.Guid externalReference, string variantSuffix, string marketArea, string locale);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SelectionToolProductResponse> ApiSelectiontoolsProductsProductVariantbysuffixAsync(System.Guid externalReference, string variantSuffix, string marketArea, string locale, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns the Product Groups for given manufacturerId
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ManufacturerProductGroupResponse> ApiSelectiontoolsManufacturerGroupsAsync(System.Guid manufacturerGuid);

        /// <summary>
        /// Returns the Product Groups for given manufacturerId
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        ManufacturerProductGroupResponse ApiSelectiontoolsManufacturerGroups(System.Guid manufacturerGuid);

        /// <summary>
        /// Returns the Product Groups for given manufacturerId
        /// </summary>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ManufacturerProductGroupResponse> ApiSelectiontoolsManufacturerGroupsAsync(System.Guid manufacturerGuid, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SelectionToolProductInfo>> ApiSelectiontoolsManufacturerGroupProductsAsync(System.Guid manufacturerGuid, string name, string locale);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<SelectionToolProductInfo> ApiSelectiontoolsManufacturerGroupProducts(System.Guid manufacturerGuid, string name, string locale);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SelectionToolProductInfo>> ApiSelectiontoolsManufacturerGroupProductsAsync(System.Guid manufacturerGuid, string name, string locale, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns the variants of the product
        /// </summary>
        /// <param name="productId">The Id of the product</param>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestVariant>> ApiVariantsAsync(System.Guid productId, int? pagingSize, int? pagingFrom);

        /// <summary>
        /// Returns the variants of the product
        /// </summary>
        /// <param name="productId">The Id of the product</param>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<RestVariant> ApiVariants(System.Guid productId, int? pagingSize, int? pagingFrom);

        /// <summary>
        /// Returns the variants of the product
        /// </summary>
        /// <param name="productId">The Id of the product</param>
        /// <returns>OK</returns>
        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RestVariant>> ApiVariantsAsync(System.Guid productId, int? pagingSize, int? pagingFrom, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryX3dGetAsync(System.Guid productId, string variantQpdId, LodLevel3? lodLevel);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometryX3dGet(System.Guid productId, string variantQpdId, LodLevel3? lodLevel);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryX3dGetAsync(System.Guid productId, string variantQpdId, LodLevel3? lodLevel, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryX3dGetAsync(System.Guid productId, LodLevel4? lodLevel);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometryX3dGet(System.Guid productId, LodLevel4? lodLevel);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryX3dGetAsync(System.Guid productId, LodLevel4? lodLevel, System.Threading.CancellationToken cancellationToken);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryX3dGetAsync(string query);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        FileResponse ApiGeometryX3dGet(string query);

        /// <exception cref="DalneNex.ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<FileResponse> ApiGeometryX3dGetAsync(string query, System.Threading.CancellationToken cancellationToken);

    }
}
