/*
 * Stores items that each carry an identifier, date and comment, and looks up an item's comment by
 * its runtime class name, identifier and date. Text lines become items through a builder, and
 * lines it returns null for are dropped.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElveBex.Classes.Daten {
	public abstract class AtListItem {
		public string Identifier { get; }

		public string Date { get; }

		public string Comment { get; }

		public abstract override string ToString();

		protected AtListItem(string identifier, string date, string comment) {
			Identifier = identifier;
			Date = date;
			Comment = comment;
		}
	}

	public class AtList : List<AtListItem> {
		/// <summary>
		/// Forwards a null date, so only items whose Date is null can match.
		/// </summary>
		public string this[string type, string identifier] => this[type, identifier, null];

		public string this[string type, string identifier, string date] {
			get {
				// Type is compared with the concrete subclass's short name, without namespace; the
				// first match wins.
				AtListItem item = this.FirstOrDefault(keyword => (keyword.GetType().Name == type) && (keyword.Identifier == identifier) && (keyword.Date == date));

				if (item == null) {
					return string.Empty;
				}

				return item.Comment;
			}
		}

		public void Add(string line) {
			AtListItem item = At.AtListItemBuilder.BuildListItem(line);

			if (item != null) {
				Add(item);
			}
		}
	}
}
