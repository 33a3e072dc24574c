/*
 * Enumerates the generated field items as BoostGeneratedFieldItem entries.
 */
using System.Collections.Generic;

public interface IGeneratedFieldItems {
	IEnumerable<BoostGeneratedFieldItem> GetGeneratedItems();
}
