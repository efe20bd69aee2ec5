/*
 * Returns a message in English or Spanish for a Messages key and settles which language to use on
 * the first lookup. setLanguage and _t share the static language and initialized fields:
 * setLanguage writes the preference and clears initialized, and the next _t call works out the
 * language again before it looks anything up. Any other language falls back to English.
 * GetAllItems is a separate helper that lists the values of an enum type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Translator : MonoBehaviour {

	/// <summary>
	/// Read when the type is first used; _t sets it again before its first lookup and after each
	/// setLanguage call, from the stored "language" preference when that names a SystemLanguage.
	/// </summary>
	private static SystemLanguage language = Application.systemLanguage;
	/// <summary>
	/// False until _t has worked out the language; setLanguage clears it again so that a new
	/// preference takes effect on the next lookup.
	/// </summary>
	private static bool initialized = false;

	/// <summary>
	/// Each member has its own case in _t, and a member added without one translates to an empty
	/// string. Values are implicit and count from 0 in declaration order.
	/// </summary>
	public enum Messages {
		drag_the_cube,
		hi_score,
		winner,
		world_class,
		unforgettable,
		transcendent,
		stellar,
		sensational,
		pioneering,
		masterful,
		legendary,
		luminous,
		groundbreaking,
		flawless,
		epic,
		eclipsing,
		dazzling,
		compelling,
		brilliant,
		bedazzling,
		astounding,
		really_great,
		great,
		very_good,
		good,
		beginner,
		continue_game,
		paused,
		you_win,
		rate_us,
		rate_yes,
		rate_later,
		rate_never,
		share_message,
	};
	
	void Start () {
	
	}

	void Update () {
	
	}

	/// <summary>
	/// Stores lang under the "language" preference and clears initialized, so the next _t call
	/// takes lang if it names a SystemLanguage, else the system language.
	/// </summary>
	public static void setLanguage(string lang) {
		PlayerPrefs.SetString("language", lang);
		initialized = false;
	}

	/// <summary>
	/// For example, with French as the system language and no stored preference, language becomes
	/// French, which has no key, so _t(Messages.good) returns "Good"; with "Spanish" stored, it
	/// returns "Bien".
	/// </summary>
	public static string _t(Messages msg) {
		
		if (! initialized) {
			// Starting again from the system language means that an earlier preference does not
			// survive once the stored name is no longer valid.
			language = Application.systemLanguage;
			string stored = PlayerPrefs.GetString("language");
			// Enum.IsDefined with a string matches member names exactly, so "Spanish" is accepted,
			// while "spanish" or a numeric string is rejected and the system language stays in
			// place.
			if (System.Enum.IsDefined(typeof(SystemLanguage), stored)) {
				language = (SystemLanguage) System.Enum.Parse(typeof(SystemLanguage), stored);
			}
			
			// In the macOS editor the language is always English, which overrides both the stored
			// preference and the system language.
			if (Application.platform == RuntimePlatform.OSXEditor) {
				language = SystemLanguage.English;
			}
			initialized = true;
		}

		// A new dictionary is filled on every call with only the entries for msg; each case adds
		// English and Spanish once, since Add throws on a repeated key.
		Dictionary<SystemLanguage, string> s = new Dictionary<SystemLanguage, string>();

		switch (msg) {
			
			case Messages.drag_the_cube:
				s.Add(SystemLanguage.English, "drag the cube!");
				s.Add(SystemLanguage.Spanish, "¡arrastra el cubo!");
				break;
			
			case Messages.hi_score:
				s.Add(SystemLanguage.English, "Hi-score: ");
				s.Add(SystemLanguage.Spanish, "Mejor marca: ");
				break;
			
			case Messages.astounding:
				s.Add(SystemLanguage.English, "Astounding");
				s.Add(SystemLanguage.Spanish, "Asombroso");
				break;
			
			case Messages.bedazzling:
				s.Add(SystemLanguage.English, "Bedazzling");
				s.Add(SystemLanguage.Spanish, "Alucinante");
				break;
			
			case Messages.beginner:
				s.Add(SystemLanguage.English, "Beginner");
				s.Add(SystemLanguage.Spanish, "Principiante");
				break;
			
			case Messages.brilliant:
				s.Add(SystemLanguage.English, "Brilliant");
				s.Add(SystemLanguage.Spanish, "Brillante");
				break;
			
			case Messages.compelling:
				s.Add(SystemLanguage.English, "Compelling");
				s.Add(SystemLanguage.Spanish, "Irresistible");
				break;
			
			case Messages.dazzling:
				s.Add(SystemLanguage.English, "Dazzling");
				s.Add(SystemLanguage.Spanish, "Flipante");
				break;
			
			case Messages.eclipsing:
				s.Add(SystemLanguage.English, "Eclipsing");
				s.Add(SystemLanguage.Spanish, "Eclipsante");
				break;
			
			case Messages.epic:
				s.Add(SystemLanguage.English, "Epic");
				s.Add(SystemLanguage.Spanish, "Épico");
				break;

			case Messages.flawless:
				s.Add(SystemLanguage.English, "Flawless");
				s.Add(SystemLanguage.Spanish, "Perfecto");
				break;
			
			case Messages.good:
				s.Add(SystemLanguage.English, "Good");
				s.Add(SystemLanguage.Spanish, "Bien");
				break;
			
			case Messages.great:
				s.Add(SystemLanguage.English, "Great");
				s.Add(SystemLanguage.Spanish, "Genial");
				break;
			
			case Messages.groundbreaking:
				s.Add(SystemLanguage.English, "Groundbreaking");
				s.Add(SystemLanguage.Spanish, "Demoledor");
				break;
			
			case Messages.legendary:
				s.Add(SystemLanguage.English, "Legendary");
				s.Add(SystemLanguage.Spanish, "Legendario");
				break;
			
			case Messages.luminous:
				s.Add(SystemLanguage.English, "Luminous");
				s.Add(SystemLanguage.Spanish, "Luminoso");
				break;
			
			case Messages.masterful:
				s.Add(SystemLanguage.English, "Masterful");
				s.Add(SystemLanguage.Spanish, "Magistral");
				break;
			
			case Messages.pioneering:
				s.Add(SystemLanguage.English, "Pioneering");
				s.Add(SystemLanguage.Spanish, "Pionero");
				break;

			case Messages.very_good:
				s.Add(SystemLanguage.English, "Very good!");
				s.Add(SystemLanguage.Spanish, "¡Muy bien!");
				break;
			
			case Messages.winner:
				s.Add(SystemLanguage.English, "Winner");
				s.Add(SystemLanguage.Spanish, "Ganador");
				break;
			
			case Messages.world_class:
				s.Add(SystemLanguage.English, "World class");
				s.Add(SystemLanguage.Spanish, "Clase mundial");
				break;

			case Messages.transcendent:
				s.Add(SystemLanguage.English, "Transcendent");
				s.Add(SystemLanguage.Spanish, "Transcendente");
				break;
			
			case Messages.really_great:
				s.Add(SystemLanguage.English, "Really great");
				s.Add(SystemLanguage.Spanish, "¡Realmente genial!");
				break;
			
			case Messages.unforgettable:
				s.Add(SystemLanguage.English, "Unforgettable");
				s.Add(SystemLanguage.Spanish, "Inolvidable");
				break;
			
			case Messages.sensational:
				s.Add(SystemLanguage.English, "Sensational");
				s.Add(SystemLanguage.Spanish, "Sensacional");
				break;
			
			case Messages.stellar:
				s.Add(SystemLanguage.English, "Stellar");
				s.Add(SystemLanguage.Spanish, "Estelar");
				break;
			
			case Messages.continue_game:
				s.Add(SystemLanguage.English, "Continue?\n");
				s.Add(SystemLanguage.Spanish, "¿Continuar?\n");
				break;
			
			case Messages.paused:
				s.Add(SystemLanguage.English, "Paused\n");
				s.Add(SystemLanguage.Spanish, "Pausado\n");
				break;
			
			case Messages.you_win:
				s.Add(SystemLanguage.English, "Congratulations!\nYou win!");
				s.Add(SystemLanguage.Spanish, "¡Enhorabuena!\n¡Has ganado!");
				break;
			
			case Messages.rate_us:
				s.Add(SystemLanguage.English, "Love this game?\n\nPlease rate us! :-)");
				s.Add(SystemLanguage.Spanish, "Te encanta esta app?\n\n¡Por favor puntuanos! :-)");
				break;
			
			case Messages.rate_yes:
				s.Add(SystemLanguage.English, "Rate now");
				s.Add(SystemLanguage.Spanish, "Puntuar ahora");
				break;
			
			case Messages.rate_later:
				s.Add(SystemLanguage.English, "Maybe later");
				s.Add(SystemLanguage.Spanish, "Más tarde");
				break;
			
			case Messages.rate_never:
				s.Add(SystemLanguage.English, "No, thanks");
				s.Add(SystemLanguage.Spanish, "No, gracias");
				break;
			
			case Messages.share_message:
				s.Add(SystemLanguage.English, "I love Cuber Xtreme! Check it out!");
				s.Add(SystemLanguage.Spanish, "Me encanta Cuber Xtreme, ¡échale un vistazo!");
				break;

			// Reached only by a Messages value that has no case, such as an int cast to Messages
			// outside the declared members.
			default:
				s.Add(SystemLanguage.English, string.Empty);
				s.Add(SystemLanguage.Spanish, string.Empty);
				break;
		}

		// Every branch adds English, so this fallback lookup cannot miss.
		if (s.ContainsKey(language)) {
			return s[language];
		} else {
			return s[SystemLanguage.English];
		}

	}

	private static void printAll() {
	}

	/// <summary>
	/// Yields each value of T in the order Enum.GetValues returns them, ascending by underlying
	/// value; for Messages that starts at drag_the_cube. A struct that is not an enum makes
	/// Enum.GetValues throw, and because this is an iterator, the exception appears on first
	/// enumeration rather than at the call.
	/// </summary>
	public static IEnumerable<T> GetAllItems<T>() where T: struct {
		foreach(object item in System.Enum.GetValues(typeof(T)))
			yield return (T)item;
	}

}
