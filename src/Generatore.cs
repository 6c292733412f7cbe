/*
 * Runs a one-minute typing game: three upcoming words are shown, the player types the first one a
 * letter at a time into an input field, and each correct letter is highlighted and advances two
 * progress bars. Generate starts a round by drawing words from an English or Russian pool
 * according to the TL preference, and NewWord lays them out. Check routes each input to Correct or
 * InCorrect, and a finished word makes Regen shift the queue and draw a new third word. The clock
 * starts only with the first correct letter; Update then counts down, picks the timer wording and,
 * at zero, swaps the play view for the results object. Letter, mistake and word totals are kept in
 * PlayerPrefs under Rightli, Wrongli and Wordsi, and Update also polls the New and RE preference
 * flags.
 */
using UnityEngine; 
using UnityEngine.UI;
using System.Collections;

public class Generatore : MonoBehaviour
{
	/// <summary>
	/// Display slots for the current word and the next two; word1 is rebuilt with rich-text colour
	/// tags as letters are typed.
	/// </summary>
	public Text word1;
	public Text word2;
	public Text word3;

	/// <summary>
	/// Queue of current, next and following words; after NewWord each holds a capitalised copy,
	/// while letters keeps the current word in its original case.
	/// </summary>
	public string randomResult1;
	public string randomResult2;
	public string randomResult3;
	/// <summary>
	/// 0 while waiting for the first correct letter or after the round has ended, 1 while the clock
	/// runs; InCorrect and the countdown only act at 1.
	/// </summary>
	public int NowTest = 0;
	/// <summary>
	/// leftf rounded to whole seconds, used for the timer text and the end-of-round test.
	/// </summary>
	public int lefti = 0;
	/// <summary>
	/// Index in letters of the next letter the player must type, which equals the number of letters
	/// already typed in the current word.
	/// </summary>
	public int lll = 0;
	public int words = 0;
	/// <summary>
	/// Working copies of the PlayerPrefs counters; each update reads the stored value, adds one and
	/// writes it back, so the stored value is the one that counts.
	/// </summary>
	public int RightLetters = 0;
	public int WrongLetters = 0;
	/// <summary>
	/// Length of letters, used as the divisor for the progress step and as the end of the untyped
	/// part of word1.
	/// </summary>
	public int wordlength = 0;
	/// <summary>
	/// Pending counts of mistake sounds (S1) and correct-letter sounds (S2) still to be played by
	/// the AS1Q and AS2Q coroutines.
	/// </summary>
	public int S1 = 0;
	public int S2 = 0;
	/// <summary>
	/// Seconds left as a float; only StartTest sets it to 60, so the clock does not run before the
	/// first correct letter.
	/// </summary>
	public float leftf = 0;

	public Text timer;
	public Text inp;

	/// <summary>
	/// Characters of the current word in list case, compared one at a time with the input field.
	/// </summary>
	public char[] letters;

	public InputField inn;

	/// <summary>
	/// Russian pool for TL 1. All entries are lowercase, which matters because Check compares
	/// case-sensitively; a word can appear more than once, as корова does, which makes it likelier
	/// to be drawn.
	/// </summary>
	private string[] russianWords = {"мама", "папа", "машина", "мышка", "флаг", "стол", "корова", "шашка", "пирог", "платок", 
		"абзац", "абонент", "абордаж", "абрикос", "абсолют", "абсурд", "авангард", "аванс", "авария", "август", "авиатор", "автобус", "автограф", "автопарк", "авторитет", "адвокат", "адрес", "азимут", "акация", "актёр", "акционер", "альянс", "алюминий", "аналог", "ангина", "анкета", "аноним", "анонс", "ансамбль", "антифриз", "антоним", "аптека", "араб", "арбалет", "арест", "арка", "аркада", "арсенал", "архив", "аспект", "аспирант", "астролог", "асфальт", "атака", "атом", "аура", "афоризм", "багажник", "бадминтон", "база", "базальт", "базар", "базука", "баклан", "балерина", "балет", "балкон", "баллада", "бамбук", "бампер", "банан", "банкомат", "баня", "баобаб", "баркас", "бармен", "барон", "баррикада", "барс", "барсук", "бархат", "барьер", "баскетбол", "басня", "бассейн", "баталия", "батон", "батут", "башня", "бег", "бегемот", "беглец", "бегун", "беженец", "бездна", "бездушие", "бей", "бейсбол", "бекон", "белка", "беляш", "бензин", "берег", "беркут", "беседка", "бета", "бетон", "биатлон", "бизнес", "билет", "бильярд", "бинокль", "бинт", "биограф", "биолог", "биржа", "бирка", "битва", "бицепс", "бланк", "близнец", "блик", "блин", "блокнот", "блокпост", "блузка", "блюдо", "бобр", "боец", "бойкот", "бойлер", "бойница", "бойня", "бокал", "болезнь", "болото", "болт", "боль", "бомба", "борода", "борщ", "борьба", "босс", "боцман", "боярин", "браслет", "брат", "братан", "бронза", "брус",
		"валун", "вальс", "валюта", "вандал", "ванна", "варвар", "варенье", "вариант", "вата", "вафля", "вахтёр", "ввод", "вдох", "ведро", "веер", "век", "вектор", "великан", "величие", "вельможа", "веник", "вера", "веранда", "вердикт", "веретено", "версия", "верстак", "верфь", "верёвка", "вес", "весть", "взор", "визг", "вино", "виртуоз", "вирус", "витамин", "вода", "вожак", "война", "войско", 
		"газета", "газировка", "газон", "гайка", "галоша", "галстук", "гангстер", "гандбол", "гараж", "гарант", "гардероб", "гарем", "гвардеец", "гвардия", "гвоздь", "гелий", "гель", "ген", "генетик", "геолог", "геология", "гепард", "герб", "гимн", "год", "горох", "гость", "градиент", "градус",
		"дачник", "дворец", "девиз", "девочка", "дедушка", "декабрист", "декан", "декор", "делец", "деликатес", "дело", "демагог", "демограф", "демонтаж", "день", "депозит", "дерево", "держава", "дерзость", "десант", "детство", "дефект", "джип", "джут", "диаграмма", "диалог", "диаметр", "дизель", "диктант", "диктат", "диктатор", "диктофон", "дикция", "дилемма", "дилетант", "динозавр", "допуск", 
		"еда", "ежевика", "езда", "ель", "енот", 
		"жвачка", "жгут", "жезл", "железо", "жених", "жертва", "жест", "жесть", "жетон", "живопись", "жизнь", "жилец", "жилище", 
		"забег", "забота", "завал", "загар", "задача", "заезд", "закон", "зал", "залп", "занавес", "занос", "защитник", "заяц", "звено", 
		"икона", "имбирь", "имидж", "импорт", "инвентарь", "индивид", "инжир", "инициал", "инструмент", "интуиция", "ипотека", "искра", "испуг", "истина", "итог", 
		"июль", "июнь", 
		"йог", "йога", "йогурт", "йод", "йот", 
		"кабель", "каблук", "казна", "кактус", "каламбур", "калач", "калибр", "калина", "контроль", "контур", "конус", "конфета", "конфорка", "концерт", "коньяк", "конюх", "конюшня", "копейка", "копоть", "корвет", "корзина", "коридор", "корм", "корова", "котёл", "котёнок", "кофта", 
		"лекарь", "лемур", "лента", "лес", "лесник", "лесовоз", "лидер", "лимон", "лимонад", 
		"март", "маршрут", "маска", "маскарад", "массаж", "масть", "масштаб", "матч", "мафия", 
		"медуза", "менеджер", "монолог", "монтаж", "мопед", "музыка", "мысль", 
		"наклон", "народ", "натиск", "наука", "нахал", 
		"низ", "нокаут", "нокдаун", "ноль", "номинал", 
		"оберег", "обилие", "обман", "обмен", "обойма", "огурец", "одеяло", "орбита", "орда", "оркестр", 
		"паром", "партизан", "партнёр", "парус", "певец", "певица", "педагог", "повар", "подиум", "портвейн", "посох", "поставщик", 
		"приятель", 
		"радуга", "радушие", "разбег", "разбой", "ранг", "резерв", "резидент", "репортаж", "репортёр", "репрессия", "рифма", "ров", "ровесник", "ровесница", "рокот", "ром", "ромашка", "ропот", "роса", "рота", "роща", "рубеж", "рубин", "рубль", "рука", "рулон", "руль", 
		"салют", "самец", "сарказм", "сахар", "свалка", "сверчок", "светлица", "свист", "свитер", "свиток", "склон", "скорость", "скот", "скотч", "скрипач", "скука", "скупщик", "слеза", "слива", "сталь", 
		"тайга", "тайм", "тайна", "тайник", "тайфун", "таксофон", "талисман", "талон", "товар", "товарищ", "толпа", "тяпка", "тёрка", "тёрн", 
		"убежище", "убор", "убыток", "удар", "удача", "узор", "укор", "укус", "улей", "улица", "улов", "умысел", "уплата", "ураган", "урон", "успех", "утро", "утюг", "утёс", "ухо", 
		"учёба", "ущелье", "уют", 
		"фабрика", "фазан", "факс", "фантазия", "фантазёр", "фара", "фарс", "фартук", "фарфор", "фарш", "фасад", "фасоль", "фасон", "фен", "фермер", "фланг", "флот", "фляжка", "фортуна", "форум", "фрак", "фурор", "футбол", "халат", "хан", "хвоя", "химия", "хлеб", "хлев", "хозяин", "хозяйка", "хоккей", "холм", "холод", "хомяк", "хомячок", "хор", "хохот", "храм", 
		"царица", "царь", "цемент", "цент", "церковь", "цифра", 
		"чаепитие", "чайник", "чайница", "чайхана", "час", "часовник", "часовня", "часовщик", "чаша", "чемодан", "чемпион", "чемпионат", "чемпионка", "чернослив", "четверг", "чистота", "чулан", 
		"шаг", "шайба", "шалаш", "шапка", "шелест", "шельф", "шерсть", "шест", "шествие", "шеф", "шефство", "шиншилла", "ширина", "ширма", "шорох", "шёпот", 
		"щебет", "щегол", "щелчок", "щенок", 
		"эвакуатор", "эгоизм", "эгоист", "экватор", "эколог", "экология", "экономика", "экспорт", "элита", "эмоция", "энергия", "эпизод", "этика", "этикет", "эффект", "эхо", 
		"ювелир", "юг", "юмор", "юморист", "юноша", "юрист", 
		"яблоко", "яблоня", "якорь", "ярость", "яхта", "ящик", "ёлка", "ёмкость"};

	/// <summary>
	/// English pool for TL 0, also lowercase; repeated entries such as thin and use are drawn with
	/// double weight.
	/// </summary>
	private string[] englishWords = {
		"dog", "learn", "hurry", "and", "happen", "often", "silent", "although", "thirty", "book", "shit", 
		"hardly", "was", "morning", "sister", "mountain", "kid", "strange", "ball", "street", "bring", "thin", "believe", "pain", "thin", "talk", "direction", 
		"you", "mother", "fall", "drew", "kind", "finally", "ham", "coming", "among", "important", "each", "cause", "led", "his", 
		"black", "afraid", "grab", "had", "half", "notice", "receive", "red", "sun", "wolf", "with", "stood", "month", "knock", "not", 
		"young", "shut", "slip", "her", "shall", "box", "loud", "for", "show", "hell", "brown", "feet", "office", "eight", "feel", "during", "wheel", "but", "keep", 
		"wonder", "beautiful", "she", "next", "beyond", "begin", "him", "dark", "became", "hate", "along", "shadow", "lying", "are", "pass", "slowly", "retrieve", 
		"said", "course", "instead", "secret", "they", "window", "ear", "wild", "dead", "picture", "color", "hour", "interest", "fair", "this", "wanted", "cannot", 
		"east", "have", "matter", "present", "wing", "there", "since", "bit", "main", "what", "cry", "living", "visit", "out", "heart", "remain", "following", 
		"answer", "appear", "sharp", "one", "small", "store", "subject", "from", "yeah", "marry", "doing", "rather", "lake", 
		"four", "doubt", "page", "were", "move", "teeth", "skin", "would", "live", "force", "station", "like", "suddenly", "spoke", "study", "when", 
		"five", "finish", "spring", "could", "body", "indeed", "account", "then", "fire", "seat", "building", "mouth", "nor", "desk", "them", "leave", "save", "hung", "did", 
		"smile", "job", "fifty", "been", "state", "war", "gold", "now", "family", "dress", "neither", "look", "road", "cover", "send", "back", "front", "realize", "stick", 
		"laugh", "gun", "straight", "gave", "heavy", "darkness", "your", "across", "waiting", "experience", "which", "step", "fellow", "bar", "about", "quite", "sign", 
		"imagine", "time", "change", "stuff", "ship", "down", "later", "decide", "thus", "into", "together", "expect", "forget", "who", "soon", "hit", 
		"nine", "can", "least", "corner", "agree", "know", "second", "beaver", "gotten", "kill", "king", "interior", "just", "watch", "happy", 
		"rain", "their", "wife", "phone", "block", "get", "hard", "several", "fix", "over", "wait", "city", "turning", "more", "sat", "news", "warm", 
		"some", "feeling", "summer", "whether", "man", "high", "different", "dinner", "come", "guy", "sit", "idea", "actually", "space", 
		"line", "caught", "chest", "other", "fear", "taking", "write", "little", "miss", "broken", "rich", "see", "bad", "early", "pause", "here", "hair", "bright", 
		"single", "thing", "minute", "daughter", "yard", "hand", "everything", "enter", "further", "please", "shot", "leaving", "will", "gray", "carry", "soft", "way", "follow", 
		"foot", "allow", "again", "hope", "scare", "onto", "right", "blood", "tad", "pale", "only", "won", "holding", "tie", "air", "human", "beginning", "how", 
		"perhaps", "whatever", "ought", "think", "set", "yourself", "stare", "tree", "form", "doctor", "got", "run", "worry", "sweet", "good", "death", "shook", "grin", 
		"eye", "else", "exactly", "escape", "well", "already", "neck", "press", "thought", "myself", "fill", "general", "day", "bed", "certain", "shout", "two", "lot", "nose", "aware", 
		"than", "point", "brutal", "consider", "before", "money", "continue", "grey", "where", "getting", "drink", "card", "very", "rest", "free", "cloud", "say", "whole", 
		"sky", "spot", "came", "pull", "mark", "situation", "any", "business", "company", "board", "old", "either", "breath", "clean", "still", "lady", "reply", "truth", 
		"after", "play", "fat", "explain", "off", "suppose", "park", "lower", "has", "top", "rose", "machine", "never", "reach", "whose", "post", "going", "week", 
		"figure", "view", "even", "thank", "lie", "project", "much", "wall", "act", "bottle", "went", "real", "anyway", "broke", "too", "held", "cross", "position", 
		"away", "best", "master", "sea", "read", "game", "field", "first", "thinking", "pocket", "fresh", "make", "inside", "stone", "join", "head", "stay", "strong", "worse", "want", 
		"question", "russian", "fly", "turn", "full", "horse", "offer", "face", "cold", "baby", "rush", "made", "die", "knee", "safe", "seem", "sir", "police", 
		"jump", "call", "case", "silence", "smiling", "ask", "ran", "watching", "track", "should", "sometimes", "afternoon", "bone", "through", 
		"power", "dollar", "murder", "long", "wish", "eat", "creature", "let", "dream", "deal", "growing", "take", "stand", "fast", "monster", "saw", "son", "add", "system", 
		"around", "herself", "itself", "beat", "our", "pretty", "none", "funny", "door", "paper", "check", "hospital", "last", "shoulder", "sonny", "playing", "tell", "care", 
		"cheek", "service", "might", "alone", "meant", "common", "own", "making", "push", "giving", "night", "near", "nature", "sudden", "year", "finger", "usually", "must", "hold", 
		"struck", "settle", "because", "return", "tear", "slow", "voice", "fact", "chapter", "threw", "such", "understand", "middle", "train", 
		"room", "guess", "note", "unless", "place", "table", "crazy", "those", "dear", "sent", "beneath", "work", "trying", "smoke", "discover", "put", 
		"fell", "bird", "tomorrow", "bill", "floor", "raise", "bear", "nothing", "mile", "promise", "cool", "most", "probably", "thousand", "alive", "house", "type", "hall", 
		"crowd", "why", "deep", "nice", "quarter", "may", "glass", "moving", "written", "side", "seeing", "distance", "great", "trouble", "whom", "laid", "however", "law", "hat", 
		"white", "taken", "meet", "trust", "people", "hey", "quiet", "beauty", "upon", "sort", "sight", "left", "lay", "arrive", "open", "town", "age", 
		"center", "himself", "sleep", "wide", "drove", "friend", "school", "desire", "dare", "felt", "lost", "hole", "merry", "three", "green", "certainly", "moon", "knew", "gonna", 
		"terrible", "circle", "another", "lip", "earth", "leader", "once", "round", "kiss", "give", "clear", "lock", "almost", "having", "manner", "guard", "mind", "scream", "party", "truck", 
		"took", "touch", "movie", "effort", "light", "blue", "possible", "fight", "yes", "hundred", "kitchen", "reading", "love", "known", "piece", "group", "end", "running", "attention", "mention", 
		"boy", "large", "silver", "forth", "looking", "surprise", "damn", "haven", "while", "beside", "folk", "strength", "sound", "talking", "glance", "gate", "moment", "ten", "radio", 
		"men", "less", "laughing", "sick", "ever", "letter", "pay", "mad", "under", "twenty", "writing", "told", "snow", "easy", "library", "really", "kept", "west", "music", 
		"life", "brought", "whisper", "paid", "world", "someone", "today", "same", "past", "tall", "sure", "country", "telling", "action", "new", "leg", "shirt", "evil", 
		"found", "pick", "ahead", "wet", "being", "brother", "till", "concern", "enough", "wood", "walking", "dad", "gone", "women", "edge", "especially", "many", "wrong", 
		"empty", "purpose", "big", "sense", "quickly", "enemy", "does", "hurt", "north", "special", "every", "cut", "simply", "boss", "began", "drop", 
		"tire", "likely", "always", "ring", "food", "soul", "girl", "sitting", "somehow", "speaking", "home", "true", "clock", "spirit", "without", 
		"poor", "nearly", "boat", "heard", "order", "bag", "cigarette", "fang", "clothes", "faint", "need", "child", "south", "perfect", "stop", "ready", "american", "enjoy", "maybe", 
		"land", "unite", "flat", "part", "hot", "blow", "use", "speak", "pleasure", "mina", "okay", "children", "river", "forty", 
		"use", "fine", "problem", "simple"
	};

	/// <summary>
	/// Two progress bars filled in step with each correct letter and emptied when a word is
	/// finished or a round starts.
	/// </summary>
	public Image upb;
	public Image dpb;
	/// <summary>
	/// Fill step per letter, 1 divided by the current word length.
	/// </summary>
	public float kkk = 0;

	/// <summary>
	/// rez is shown and sent RezNew when time runs out; play is hidden at the same moment.
	/// </summary>
	public GameObject rez;
	public GameObject play;
	
	/// <summary>
	/// AS1 plays for mistakes, AS2 for correct letters, AS3 when the clock starts and AS4 when a
	/// word is completed.
	/// </summary>
	public AudioSource AS1;
	public AudioSource AS2;
	public AudioSource AS3;
	public AudioSource AS4;

	/// <summary>
	/// Gates that let only one AS1Q or AS2Q coroutine play at a time, each closed for 0.06 seconds
	/// after its sound.
	/// </summary>
	public bool A1;
	public bool A2;
	
	/// <summary>
	/// Starts a new round: clears progress, returns the game to the waiting state, draws three
	/// random words for the selected language and shows them through NewWord. Random.Range with an
	/// int upper bound excludes that bound, so every index is valid; the three draws are
	/// independent and may repeat. A TL value other than 0 or 1 leaves the previous words and timer
	/// text in place. Reopening the A1 and A2 gates lets queued sounds play in the new round.
	/// </summary>
	public void Generate()
	{
		A1 = true;
		A2 = true;
		upb.fillAmount = 0f;
		dpb.fillAmount = 0f;
		lll = 0;
		NowTest = 0;
		// Per-round letter and word counters are zeroed at the start of every round.
		PlayerPrefs.SetInt ("Rightli", 0);
		PlayerPrefs.SetInt ("Wrongli", 0);
		PlayerPrefs.SetInt ("Wordsi", 0);
		PlayerPrefs.Save ();

		// A missing TL key reads as 0, so English is the default; the timer text shows the full 60
		// seconds until StartTest starts the countdown.
		if (PlayerPrefs.GetInt ("TL") == 0) 
		{
			timer.text = "Time: " + 60 + " Seconds";
			randomResult1 = englishWords[UnityEngine.Random.Range(0, englishWords.Length)];
			randomResult2 = englishWords[UnityEngine.Random.Range(0, englishWords.Length)];
			randomResult3 = englishWords[UnityEngine.Random.Range(0, englishWords.Length)];
			// Hides the mobile keyboard's separate text preview; OnGUI reapplies the same setting
			// on each GUI event.
			TouchScreenKeyboard.hideInput = true;
		}

		if (PlayerPrefs.GetInt ("TL") == 1) 
		{
			timer.text = "Осталось: " + 60 + " Секунд";
			randomResult1 = russianWords[UnityEngine.Random.Range(0, russianWords.Length)];
			randomResult2 = russianWords[UnityEngine.Random.Range(0, russianWords.Length)];
			randomResult3 = russianWords[UnityEngine.Random.Range(0, russianWords.Length)];
			TouchScreenKeyboard.hideInput = true;
		}

		NewWord();
	}

	/// <summary>
	/// Compares the whole input text with the expected letter at position lll: an exact
	/// one-character match is correct, any other non-empty text is a mistake, and empty text, as
	/// left behind when Correct and InCorrect clear the field, is ignored. Because the match is
	/// case-sensitive and multi-character, typing B for b, or ba for b, counts as a mistake.
	/// </summary>
	void Check ()
	{
		if (inn.text == letters[lll].ToString ()) 
		{
			Correct();
		} 
		else if (inn.text.Length != 0) 
		{
			InCorrect();
		}
	}

	/// <summary>
	/// Accepts one letter: clears the field, starts the clock if needed, advances lll, bumps the
	/// stored Rightli count, queues a sound, grows the bars and redraws word1 before checking
	/// whether the word is done.
	/// </summary>
	void Correct()
	{
		inn.text = string.Empty;
		// Called on every correct letter but only acts while NowTest is 0, so the first correct
		// letter of a round starts the clock.
		StartTest();
		lll = lll + 1;
		RightLetters = PlayerPrefs.GetInt ("Rightli");
		RightLetters = RightLetters + 1;
		PlayerPrefs.SetInt ("Rightli", RightLetters);
		PlayerPrefs.Save ();
		S2 = S2 + 1;


		
		// Example: for a five-letter word each letter adds 0.2, so both bars reach 1 on the last
		// letter just before they are emptied.
		kkk = 1f/wordlength;
		
		upb.fillAmount = upb.fillAmount + kkk;
		dpb.fillAmount = dpb.fillAmount + kkk;

		// word1 is rebuilt from scratch, with the first lll letters wrapped in colour tags and the
		// untyped rest appended plainly. Example: dog with lll at 2 gives tagged D and o, then g.
		word1.text = string.Empty;

		for(int i = 0; i < lll; i++)
		{

			if(i == 0)
			{
				// Only the first letter is uppercased, matching the capitalised display; the
				// colour tag stays lowercase so it is still read as a tag.
				word1.text = word1.text + ("<color=#FF0079FF>" + char.ToUpper(letters[i]) + "</color>");
			}
			else
			{
				word1.text = word1.text + ("<color=#FF0079FF>" + letters[i] + "</color>"); 
			}
			
		}

		for(int i = lll; i < wordlength; i++)
		{
			
			word1.text = word1.text + letters[i].ToString(); 
			
		}

		// randomResult1 has the same length as letters, so this fires after the last letter; the
		// word count is stored, the bars are emptied and Regen moves the queue on, which also
		// resets lll to 0 before the next Check indexes letters.
		if (lll == randomResult1.Length) 
		{
			words = PlayerPrefs.GetInt ("Wordsi");
			words = words + 1;
			PlayerPrefs.SetInt ("Wordsi", words);
			PlayerPrefs.Save ();
			upb.fillAmount = 0f;
			dpb.fillAmount = 0f;
			Regen();
		}
	}

	/// <summary>
	/// Clears the wrong input so the next keystroke is compared on its own; a mistake is only
	/// counted and its sound queued once the clock is running, so errors before the first correct
	/// letter are not recorded.
	/// </summary>
	void InCorrect()
	{
		inn.text = string.Empty;

		if (NowTest == 1) {
			WrongLetters = PlayerPrefs.GetInt ("Wrongli");
			WrongLetters = WrongLetters + 1;
			PlayerPrefs.SetInt ("Wrongli", WrongLetters);
			PlayerPrefs.Save ();
			S1 = S1 + 1;
		}
	}

	/// <summary>
	/// Acts once per round: only while NowTest is 0 does it play AS3, switch to running and set the
	/// 60-second clock.
	/// </summary>
	void StartTest()
	{
		if (NowTest == 0) {
			AS3.Play();
			NowTest = 1;
			leftf = 60f;
		}
	}

	void OnGUI()
	{
		TouchScreenKeyboard.hideInput = true;
	}

	/// <summary>
	/// Runs every frame: handles the New and RE preference flags, then, while the clock runs,
	/// counts down, writes the timer text, ends the round at zero and releases queued sounds.
	/// </summary>
	void Update()
	{
		// New set to 1 starts a fresh round; setting it back to 0 and saving makes each request
		// fire only once.
		if (PlayerPrefs.GetInt ("New") == 1) 
		{
			Generate();
			PlayerPrefs.SetInt ("New", 0);
			PlayerPrefs.Save ();
		}

		// RE at 0 stops the countdown without touching the words or timer text, and writing 1 back
		// marks it as handled. Because GetInt returns 0 for a missing key, this also fires once
		// when RE has never been stored.
		if (PlayerPrefs.GetInt ("RE") == 0) 
		{
			NowTest = 0;
			PlayerPrefs.SetInt("RE",1);
			PlayerPrefs.Save();
		}

		if (NowTest == 1) 
		{
			// Example: with leftf at 59.6, RoundToInt gives 60; lefti first becomes 0 once leftf
			// falls below about 0.5, which ends the round.
			leftf = leftf - Time.deltaTime;
			lefti = (Mathf.RoundToInt (leftf));

			if(PlayerPrefs.GetInt ("TL") == 0)
			{
				// English uses the singular Second only for exactly 1.
				if (lefti != 1) {
					timer.text = "Time: " + lefti + " Seconds";
				}
				
				if (lefti == 1) {
					timer.text = "Time: " + lefti + " Second";
				}
			}

			if(PlayerPrefs.GetInt ("TL") == 1)
			{
				string remainingWord = string.Empty;
				string secondsWord = string.Empty;

				// Russian agreement: 1, 21, 31, 41 and 51 take the singular forms of both words;
				// 2–4, 22–24, 32–34, 42–44 and 52–54 take Секунды; everything else, including
				// 11–14 and 60, takes Секунд. Example: 23 gives Осталось: 23 Секунды and 25 gives
				// Осталось: 25 Секунд.
				if (lefti == 1 || lefti == 21 || lefti == 31 || lefti == 41 || lefti == 51) {
					remainingWord = "Осталась: ";
					secondsWord = " Секунда";
				} else {
					remainingWord = "Осталось: ";

					if (lefti == 2 || lefti == 3 || lefti == 4 || lefti == 22 || lefti == 23 || lefti == 24 || lefti == 32 || lefti == 33 || lefti == 34 || lefti == 42 || lefti == 43 || lefti == 44|| lefti == 52 || lefti == 53 || lefti == 54) {
						secondsWord = " Секунды";
					} else {
						secondsWord = " Секунд";	
					}
				}

				timer.text = remainingWord + lefti + secondsWord;
			}


			// The zero check comes after the text update, so the timer shows 0 when the results
			// appear; setting NowTest to 0 stops the countdown, and leftf stays 0 until StartTest
			// sets it again.
			if (lefti == 0) 
			{
				rez.SetActive (true);
				rez.SendMessage ("RezNew");
				
				play.SetActive (false);
				NowTest = 0;
				leftf = 0;
				lefti = 0;
			}

			// At most one sound of each kind starts per frame, and the gates space them at least
			// 0.06 seconds apart, so counts queued in a burst are played off one at a time; these
			// checks only run while NowTest is 1.
			if(S1 > 0 && A1)
			{
				StartCoroutine (AS1Q());
			}
			
			if(S2 > 0 && A2)
			{
				StartCoroutine (AS2Q());
			}
		}
	}

	/// <summary>
	/// Shifts the word queue after a completed word: the next word becomes current, the third moves
	/// up, and a fresh third word is drawn for the current language. randomResult2 was capitalised
	/// by NewWord, so it is lowercased here; otherwise letters would begin with a capital and the
	/// case-sensitive Check would reject a lowercase first keystroke. randomResult3 moves up still
	/// capitalised and is lowercased on the following Regen.
	/// </summary>
	void Regen()
	{
		AS4.Play();
		lll = 0;
		randomResult1 = randomResult2.ToLower ();
		randomResult2 = randomResult3;

		if (PlayerPrefs.GetInt ("TL") == 1) {
			randomResult3 = russianWords [UnityEngine.Random.Range (0, russianWords.Length)];
		}

		if (PlayerPrefs.GetInt ("TL") == 0) {
			randomResult3 = englishWords [UnityEngine.Random.Range (0, englishWords.Length)];
		}

		NewWord();
	}

	/// <summary>
	/// Plays one correct-letter sound and uses up one queued count, keeping A2 closed for 0.06
	/// seconds so Update cannot start another in the meantime.
	/// </summary>
	IEnumerator AS2Q() 
	{
		A2 = false;
		AS2.Play();
		S2 = S2 - 1;
		yield return new WaitForSeconds (0.06f);
		A2 = true;
	}

	/// <summary>
	/// Same pattern as AS2Q for the mistake sound, gated by A1 and using up S1.
	/// </summary>
	IEnumerator AS1Q() 
	{
		A1 = false;
		AS1.Play();
		S1 = S1 - 1;
		yield return new WaitForSeconds (0.06f);
		A1 = true;
	}	

	/// <summary>
	/// Loads the current word into letters before capitalising it, so letters keeps list case while
	/// the displayed text starts with a capital; then shows all three words with their first letter
	/// uppercased. Example: dog gives letters d, o, g, wordlength 3 and word1 showing Dog. Each
	/// word must be non-empty since index 0 is read, and calling this again leaves already
	/// capitalised words unchanged.
	/// </summary>
	public void NewWord()
	{
		letters = randomResult1.ToCharArray();
		wordlength = letters.Length;

		randomResult1 = char.ToUpper(randomResult1[0]) + randomResult1.Substring(1);
		word1.text = randomResult1;
		
		randomResult2 = char.ToUpper(randomResult2[0]) + randomResult2.Substring(1);
		word2.text = randomResult2;

		randomResult3 = char.ToUpper(randomResult3[0]) + randomResult3.Substring(1);
		word3.text = randomResult3;
	}
}
