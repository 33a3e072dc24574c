using System;
using System.Collections;

/// <summary>
/// Saved state of the fields: the dumped items per field id, the logout time per field id and the
/// current field.
/// </summary>
public interface IFieldData {
	IDictionary fieldItems { get; }

	string currentFieldId { get; set; }

	DateTime? GetLogoutTime(string fieldId);

	void SetLogoutTime(string fieldId, DateTime time);
}
