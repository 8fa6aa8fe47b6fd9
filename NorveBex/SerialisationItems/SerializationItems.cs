/*
 * Enums whose positions act as persisted identifiers. Serializer callers cast a member to byte and
 * use its decimal string as the SerializationInfo key, and SerializionObjects values become
 * permanent type IDs. No member has an explicit value, so inserting or reordering members changes
 * the keys of data already saved; new members belong at the end.
 */
namespace NorveBex.SerialisationItems
{
	/// <summary>
	/// Positions give the type IDs, e.g. ActivationData is 0 and TemplateData is 10.
	/// </summary>
	public enum SerializionObjects : byte
	{
		ActivationData,
		ApplicationExample,
		ApplicationExamples,
		ApplicationFiles,
		ApplicationPart,
		ApplicationPartCollection,
		FTPData,
		NesessaryUserData,
		ProfileInfo,
		ResumeData,
		TemplateData,
		TemplateDataCollection,
		UserProfile,
		WebFont,
		TeleprompterSettings
	}

	// UserProfile
	public enum UserProfileItems:byte
	{
		ID,
		UserName,
		ProfileName,
		Title,
		Name,
		LastName,
		DocumentName,
		ResumeData,
		FTPData,
		TeleprompterSettings,
		DisplayTeleprompter,
		eMailadd,
		CompID,
		voucherCodeReg
	}

	// Data_UserProfile
	public enum UserDataItems:byte
	{
		ProfileInfo,
		AppCollection,
		NesessaryData,
		DeactivatedApps
	}

	// Data_ResumeData
	public enum ResumeItems:byte
	{
		/// <summary>
		/// Also used by TemplateData; e.g. WebFontSize is key "3" and TemplateConfigNumber is "8".
		/// </summary>
		AttachmentList,
		SelectedTemplate,
		WebFont,
		WebFontSize,
		TitleBackroundColor,
		TitleForegroundColor,
		VideoBackroundColor,
		VideoForegroundColor,
		TemplateConfigNumber,
		TemplateConfigCollection,
		ResourceName,
		Encoding
	}

	// NesessariesItems
	public enum NesessaryUserDataItems:byte
	{
		Language,
		LanguagesCount,
		AppExample,
		AppExampleCount
	}

	// Data_FTP
	public enum FTPDataItems:byte
	{
		Host,
		Port,
		User,
		Password,
		Directory,
		SecureAccess,
		SecureAccessPassword,
		PreviewURL
	}

	// Collection Items
	public enum CollectionItems:byte
	{
		CollectionItem,
		CollectionItemCount,
		/// <summary>
		/// Key "2", under which ApplicationFiles stores its whole collection.
		/// </summary>
		Collection
	}

	// Data_bjCVApplicationFile
	public enum ApplicationPartItems:byte
	{
		Name,
		Notes,
		Order,
		Length,
		Compressed,
		Uploaded,
		Online,
		ID,
		Bytes,
		EncFileType,
		FrameRate,
		RecordType
	}

	// Data_bjCVApplication
	public enum ApplicationExampleItems:byte
	{
		Name,
		Contend
	}

	// ActivationData
	public enum ActivationDataItems:byte
	{
		/// <summary>
		/// Keys "0" to "3", read and written by ActivationData.
		/// </summary>
		EMail,
		SerialNumber,
		ActivcationType,
		Ticket
	}

	public enum TeleprompterSettingsItems : byte
	{
		DisplayHighlighter,
		Mode,
		FontSize,
		ContentForeColor,
		ContentBackColor,
		ScrollSpeed,
		FormSize,
		FormLocation
	}
}
