/*
 * Uploads new document versions to the shard's upload host and updates version metadata, all
 * through the shared ApiClient. AddAsync measures the request content once and picks a path.
 * Content no larger than one chunk goes out as a single PUT of the whole stream. Larger content
 * goes through an upload session that is opened, sent as numbered SHA-256-hashed chunks, then
 * finalized with the collected checksums. Both paths call Request.AcquireContent more than once,
 * so each call must yield fresh readable content of the same length.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public class DocumentVersionEndpoint:Endpoint {

    public DocumentVersionEndpoint(ApiClient Client) : base( Client ) { }


    public async Task UpdateAsync( DocumentVersionUpdateRequest Request, CancellationToken Token = default ) {

        // The version number goes in the Docs path segment, and only non-blank fields enter the
        // JSON body; note that Version_Description is sent under the DocumentType key.
        var Url = ApiClient.Application.Shard.UploadHost.AbsoluteUri( $"v1/Envs/{Request.EnvId}/Docs/{Request.Version}" );

        var NewFields = new Dictionary<string, object>();
        if(Request.Version_Name.IsNotBlank())
            NewFields[ "Name" ] = Request.Version_Name;
        if(Request.Version_Description.IsNotBlank())
            NewFields[ "DocumentType" ] = Request.Version_Description;
        if(Request.Extension.IsNotBlank())
            NewFields[ "Extension" ] = Request.Extension;

        var Builder =
            ApiClient.AuthenticatedBuilder.HttpPut().Uri( Url ).JsonContent( NewFields );

        // The parsed response is discarded, so the returned task only signals completion.
        await ApiClient.AcceptJsonAsync<object>( ApiClient.DefaultSender, Builder, Token );

    }


    public async Task < StandardAttributesJson > AddAsync(
        DocumentVersionAddRequest Request,  CancellationToken Token = default
    ) {
        StandardAttributesJson r = null;

        // The content is opened just to read its Length and is disposed at once; the chosen path
        // acquires it again. Content exactly equal to Document_Size_Max_Chunk still goes
        // single-part, because the test is strictly greater.
        var IsBigFile = false;
        using ( var Content = Request.AcquireContent() )
            if ( Content.Length > ApiClientLimits.Document_Size_Max_Chunk )
                IsBigFile = true;

        if ( IsBigFile )
            r = await AddAsMultiPartAsync( Request, Token );
        else
            r = await AddAsSinglePartAsync( Request, Token );

        return r;
    }

    /// <summary>
    /// Callable directly: it does not check the chunk threshold itself, so small or even
    /// zero-length content is sent as one chunk whose last-block marker is true, since TotalSize
    /// equals ContentLength after the first read.
    /// </summary>
    public async Task < StandardAttributesJson > AddAsMultiPartAsync(
        DocumentVersionAddRequest Request, CancellationToken Token = default
    ) {
        
        
        // A null Version gives cabinet "0" with FolderId "Docs", a set Version gives its number
        // with an empty FolderId, and Version 0 becomes "trash".
        var CabinetId = Request.Version?.ToString() ?? "0";
        var FolderId = Request.Version.HasValue ? "" : "Docs";
        if ( Request.Version == 0 )
            CabinetId = "trash";

        var EnvId =  Request.EnvId;
        var Name = HttpUtility.UrlEncode( Request.Version_Name );
        var Description = HttpUtility.UrlEncode( Request.Version_Description );

        using var Content = Request.AcquireContent();
        var ContentLength = Content.Length;



        // The limit is Document_Size_Big unless the request asks for FileSizeLimit.Max; oversize
        // content fails with RequestEntityTooLarge before any network call.
        var MaxFileSize = ApiClientLimits.Document_Size_Big;
        if ( Request.FileSizeLimit == FileSizeLimit.Max )
            MaxFileSize = ApiClientLimits.Document_Size_Max;

        if ( ContentLength > MaxFileSize )
            throw new FileTooBigApiClientException( HttpStatusCode.RequestEntityTooLarge, ContentLength,
                MaxFileSize
            );

        // The same algorithm name is announced on the session start and on every chunk, and
        // matches the SHA256 hash computed per block below.
        var HashCodeAlgorithm = "SHA256";

        {
            var InitUploadUrl = ApiClient.Application.Shard.UploadHost.AbsoluteUri(
                $"v1/Envs/{EnvId}/Docs/{CabinetId}/"
            );

            var Fields = new Dictionary < string, string > {
                [ "Content-Length" ] = $"{ContentLength}",
                [ "FolderId" ] = FolderId
            };
            if ( Request.Version_Name.IsNotBlank() )
                Fields[ "Name" ] = Request.Version_Name;
            if ( Request.Version_Description.IsNotBlank() )
                Fields[ "Description" ] = Request.Version_Description;
            if ( Request.Official )
                Fields[ "Official" ] = "true";
            if ( Request.Version_Extension.IsNotBlank() )
                Fields[ "Extension" ] = Request.Version_Extension;


            var InitUploadBuilder =
                ApiClient.AuthenticatedBuilder.HttpPost().Uri( InitUploadUrl )
                    .FormContent( Fields )
                    .MessageHeaders(
                        ( "Message-Type-Hash-Code-Algorithm", HashCodeAlgorithm )
                    );

            // The session start returns the upload id as a plain string, which names every chunk
            // URL and the final commit.
            var UploadId = await ApiClient.AcceptStringAsync( ApiClient.DefaultSender, InitUploadBuilder, Token );
            if ( UploadId.IsBlank() )
                throw new InvalidOperationException( "Failed Initialize Multipart Upload" );


            var Signatures = new List < MultiPartSignatureJson >();

            var BlockIndex = 0;
            long TotalSize = 0;
            var IsLast = false;

            // Each pass reads up to one chunk and PUTs it as part BlockIndex, numbering from 1.
            // For content 2.5 times the chunk size, parts 1 and 2 are full, part 3 is half size,
            // and TotalSize then equals ContentLength, which sets IsLast and ends the loop.
            do {
                BlockIndex++;

                IsLast = false;
                var BlockSize = ApiClientLimits.Document_Size_Max_Chunk;

                var Block = await Content.ReadBlockAsync( BlockSize );

                TotalSize += Block.Length;
                if ( TotalSize == ContentLength )
                    IsLast = true;

                // Hex SHA-256 of this block alone; it goes in the Message-Hash-Code header and is
                // also kept with its part number for the finalize list.
                var BlockHash = SHA256.Hash( Block ).Format().AsHexString();
                Signatures.Add( new () { PartNum = BlockIndex, Checksum = BlockHash } );


                var UploadUrl = ApiClient.Application.Shard.UploadHost.AbsoluteUri(
                    $"v1/UploadSessions/{UploadId}/chunks/{BlockIndex}"
                );

                var UploadBuilder =
                    ApiClient.AuthenticatedBuilder.HttpPut().Uri( UploadUrl )
                        .MultiPartContent(
                            c => {
                                var BlockContent = new ByteArrayContent( Block );
                                BlockContent.Headers.ContentType = new ( "application/octet-stream" );
                                // The block travels as an octet-stream form part named "block",
                                // next to a "last-block-marker" part that is "true" only on the
                                // final chunk.
                                c.Add( BlockContent, "block", $"block-{BlockSize}" );

                                var LastBlockMarkerValue = IsLast ? "true" : "false";
                                c.Add( new StringContent( LastBlockMarkerValue ), "last-block-marker" );
                            }
                        )
                        .MessageHeaders(
                            ( "Message-Type-Hash-Code-Algorithm", HashCodeAlgorithm ),
                            ( "Message-Hash-Code", BlockHash )
                        );

                await ApiClient.AcceptJsonAsync<object>( ApiClient.DefaultSender, UploadBuilder, Token );
            } while ( !IsLast );

            var FinalizeUploadUrl = ApiClient.Application.Shard.UploadHost.AbsoluteUri(
                "v1/UploadSessions/" + UploadId
            );

            // Finalize posts every part number and checksum as one JSON string form field; a null
            // response throws via ThrowIfNullAsync.
            var Checksums = ConfiguredJsonSerializers.Default.Serialize( Signatures );
            var FinalizeUploadBuilder =
                ApiClient.AuthenticatedBuilder.HttpPost().Uri( FinalizeUploadUrl )
                    .FormContent(
                        ( "Checksums", Checksums )
                    );

            var Result = await ApiClient.AcceptJsonAsync < MultiPartCompleteResponse > (
                ApiClient.DefaultSender, FinalizeUploadBuilder, Token ).ThrowIfNullAsync();


            // Only DocId, Version and EnvId are carried into the result; DocNum is not copied.
            return new () {
                Id = Result.DocId,
                LatestVersionNumber = Result.Version,
                EnvId = Result.EnvId
            };
        }
    }

    /// <summary>
    /// Passes AcquireContent itself as the stream delegate, so the request builder opens its own
    /// content rather than reusing the one measured below.
    /// </summary>
    public Task < StandardAttributesJson > AddAsSinglePartAsync(
        DocumentVersionAddRequest Request, CancellationToken Token = default
    ) {
        // Unlike the multi-part path, Version 0 stays "0" here instead of becoming "trash", and no
        // folder is set.
        var CabinetId = Request.Version?.ToString() ?? "0";
        
        var EnvId = Request.EnvId;

        {
            // Only Document_Size_Big applies on this path, whatever FileSizeLimit says.
            var MaxFileSize = ApiClientLimits.Document_Size_Big;
            using ( var Content = Request.AcquireContent() ) {
                var ContentLength = Content.Length;
                if ( ContentLength > MaxFileSize )
                    throw new FileTooBigApiClientException( HttpStatusCode.RequestEntityTooLarge, ContentLength,
                        MaxFileSize
                    );
            }

            // Name and DocumentType are always included even when blank, while Official and
            // Extension are added only when set.
            var Fields = new Dictionary < string, string >() {
                ["Name"]=Request.Version_Name,
                ["DocumentType"]=Request.Version_Description
            };

            if ( Request.Official )
                Fields[ "Official" ] = "true";

            if ( Request.Version_Extension.IsNotBlank() )
                Fields[ "Extension" ] = Request.Version_Extension;

            var FileUrl = ApiClient.Application.Shard.UploadHost.AbsoluteUri(
                "v1/Envs/"+EnvId+"/Docs/"+CabinetId, Fields
            );

            var AddFileBuilder =
                ApiClient.AuthenticatedBuilder.HttpPut().Uri( FileUrl )
                    .StreamContent( Request.AcquireContent )
                    .ContentType( "application/octet-stream" );

            // A null parsed response throws instead of returning null.
            return ApiClient.AcceptJsonAsync < StandardAttributesJson > (
                ApiClient.DefaultSender, AddFileBuilder, Token ).ThrowIfNullAsync();
        }
    }




    protected record MultiPartUploadResponseJson : JsonRecord {

        public string UploadId { get; init; }
    }

    /// <summary>
    /// One entry of the finalize checksum list: the 1-based part number and the hex SHA-256 of that
    /// part.
    /// </summary>
    protected record MultiPartSignatureJson : JsonRecord {

        public required long PartNum { get; init; }


        public required string Checksum { get; init; }
    }

    /// <summary>
    /// Session finalize response; AddAsMultiPartAsync reads only DocId, Version and EnvId from it.
    /// </summary>
    protected record MultiPartCompleteResponse : JsonRecord {

        public string DocId { get; init; }
        public string EnvId { get; init; }
        public long DocNum { get; init; }
        public long Version { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) {
            return base.GetDebuggerDisplayBuilder( Builder )
                .Id.Add(EnvId)
                ;
        }
    }
}
