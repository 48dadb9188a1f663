/*
 * Holds the two word lists that ProfanityCleaner checks against. A PartialWordList entry matches
 * as a case-insensitive substring of a single word, so it also catches any longer word that
 * contains it. A WholeWordSet entry must equal the whole word, ignoring case, through the set's
 * OrdinalIgnoreCase comparer. ProfanityCleaner also compares the entire message, with all
 * whitespace removed, against both lists for exact equality, which catches spellings spread over
 * several words.
 */
using System;
using System.Collections.Generic;


namespace BridaFen.ProfanityFilter.Domain
{
    /// <summary>
    /// Being static, both lists are built once, when the class is first used, and every Clean call
    /// reads them; nothing in ProfanityCleaner writes to them.
    /// </summary>
    public static class DefaultProfanity
    {
        /// <summary>
        /// Entries are checked in array order, and the first hit ends the scan, so the order
        /// affects only speed, not the result. Matching ignores case, so "fart" catches both "FART"
        /// and "Farting". An entry is skipped for any word shorter than itself. A one-character
        /// entry such as "~" flags any word that contains that character anywhere. Words are split
        /// on whitespace only, so symbol and digit entries are compared against words with their
        /// punctuation still attached.
        /// </summary>
        public static readonly string[] PartialWordList = {
            "bitch", "blow", "boob", "cum", "cunt", "dick", "dildo",
            "ejaculate", "fag", "fart", "fuck", "gay", "motherfuck",
            "nigg", "penis", "pussy", "rape", "twat", "shit", "testicle", "vagina", "<un",
            "battybo",
            "fck", "knob",
            "~",
            "f_k", "f-k", "f.k", "f'k",
            "f_c", "f-c", "f.c", "f'c",
            "f_u", "f-u", "f.u", "f'u",
            "f@", "f#", "f00", "f0c", "f0o", "fo0", "f4c", "f4g", "fac", "n1g"
        };

        /// <summary>
        /// Matches whole words only. "Bastard" matches through the case-insensitive comparer, but
        /// "bastard!" does not, because trailing punctuation stays part of the word; it is caught
        /// only if a partial entry also occurs in it. Repeated entries in the initializer do no
        /// harm, because HashSet.Add returns false for an existing key instead of throwing. Each
        /// lookup is a single hash probe, so a larger set does not slow each word check the way a
        /// longer partial list does.
        /// </summary>
        public static readonly HashSet<string> WholeWordSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "ass", "@rs", "@rshol", "@rshole", "@rsehol", "@rsehole", "@un", "<.un", "<lothhea", "<nut", "<o< ", "<o<ksu<k", "<o<ksu<ke", "<oo", "<un", "<unt'", "<vn", "<vnt", "4r5e", "5h1t", "5hit", "8---------d", "8--------d", "8-------d", "8------d", "8-----d", "8----d", "8---d", "8--d", "8-d", "8==========d", "8=========d", "8========d", "8=======d", "8======d", "8=====d", "8====d", "8===d", "8==d", "8=d", "a_s_s", "a-s", "a.rs", "a.s.", "a55", "alah", "allah", "anal", "anul", "ar5h0le", "ar5h0les", "arseh0le", "arseh0les", "arseho", "arsehol", "arsehole", "arseholes", "arsewipe",
            "arsh0le",
            "arshole", "arsholes", "ashole", "assfukka", "assh0le", "assh0les", "asshole", "assholecleaner", "assholes", "asskisser", "asslick", "asswhole", "asswipe", "b---------d", "b--------d", "b-------d", "b------d", "b-----d", "b----d", "b---d", "b--d", "b-d", "b!tc", "b.astar", "b.ollock", "b@st@r", "b@st@rd", "b==========d", "b=========d", "b========d", "b=======d", "b======d", "b=====d", "b====d", "b===d", "b==d", "b=d", "b00bs", "b00tha", "b00thas", "b0ll0cks", "b0llocks", "b17ch", "b1tch", "b3llend", "ballbag", "ballsack", "banchoot", "bastard", "bastards", "basterd", "basyard", "basyards", "battyboy", "beaner", "beastial", "beastiality", "beaver", "beefcurtains", "belend", "bell-en", "bell.en", "bellend", "bellywhacker", "bestiality", "biatch", "bich", "biener", "biitch", "bin-dipper", "bindippers", "bitch", "bitcher", "bitchers", "bitches", "bitchin", "bitching", "bitty", "biyatch", "blowher", "blowhim", "blowme", "blumpkin", "bo11ocks", "boabiesooking", "boabysooking", "boiolas", "boll0cks", "bollock", "bollocks", "bollok", "bollox", "bolocks", "bolox", "bonehead",
            "boner",
            "boners", "bonk", "booger", "booobs", "boooobs", "booooobs", "booooooobs", "bootha", "boothas", "booze", "bosedeeke", "breasts", "browneye", "browntown", "buceta", "bucketcunt", "bufu", "bugger", "bukkake", "bulldager", "bullhell", "bum-bandi", "bumbandit", "bumh0l3", "bumh0le", "bumhol3", "bumhole", "bunghole", "buttbreath", "buttface", "butthair", "butthead", "butthole", "buttholesweat", "buttmuch", "buttpicker", "buttplug", "c_u_n_t", "c-u-n-", "c.u.n.", "c.un", "c.untyb.ollock", "c#n", "c00n", "c0ck", "c0cksucka", "c0cksucker", "cahnt", "cahnts", "callgirl", "candy-as", "carpetmuncher", "cawk", "chav", "cheesyass", "chinchin", "chink", "chowhai", "chowhai", "christ", "chuffnuts", "chutiya", "cipa", "circlejerk", "cl1t", "clench", "clit", "clitoris", "clits", "clitty", "clunge", "cnut", "cnuts", "cobia", "coc ", "cojones", "cokmuncher", "coksucka", "condom", "cooch", "coochie", "coon", "cooter", "copulate", "cornhole", "cornholed", "cossorali", "cox", "cretin", "critest", "crustycrotch", "cum", "cummer", "cumming", "cumn", "cumquat", "cums", "cumshot", "cumstain", "cun", "cunilingus", "cunillingus", "cunnilingus", "cunny", "cunt", "cunt", "cunt'", "cuntbreath", "cuntdog", "cunting", "cuntlick", "cuntlicker", "cuntlicking", "cuntlip", "cunts", "cuntsucker", "cuunt", "cvnt", "cvnts", "cyalis", "cyberfuc", "d-ic", "d-on", "d.i.c.", "d1ck", "d1ck", "d1ckh@e", "daggummit", "dago", "darkie", "darky", "dck", "deeepthroat", "diaphragm", "diarrhea", "dick", "dickbrain", "dickbreath", "dickcheese", "dickface", "dickhead", "dickless", "dicksmack", "dicksucker", "dickwrinkle", "dike", "dildo", "dilldoe", "dilldos", "dipstick", "dlck", "do-on", "dobber", "doggiestyle", "doggin", "dogging", "dong", "donkeyribber", "doosh", "douche", "douchebag", "douchejuice", "douchenozzle", "douchenugget", "duche", "dumbass", "dumbbell", "dung", "dxxkhead", "dyke", "effin", "ejaculate", "ejaculates", "ejaculating", "ejaculatings", "ejaculation", "ejakulate", "ethnics", "falcid", "fanny", "fareskin", "fatass", "fatso", "fck", "fck1ng", "fckeud", "fckin", "fcking", "fcks", "fckw1t", "fckwit", "fcuk", "fcuked", "fcuker", "fcukin", "fcuking", "fcuks", "feak", "fecal", "feck", "feckin", "fecking", "fekking", "felch", "felched", "felching", "fellate", "fellatio", "feltch", "feltcher", "feltching", "fggt", "fgt", "fick", "fingering", "fisting", "fkin", "fking", "flaccid", "flacid", "flamer", "flammer", "flange", "flucknuts", "fo0ked", "foad", "focker", "foff", "fook", "fookd", "fooked", "fooker", "fookin", "fookin", "fooking", "frig", "friggin", "frigging", "frigin", "friging", "fromhell", "fu.c", "fu@", "fu@ke", "fu&ki", "fu&kin", "fu<", "fu<ke", "fu<ke", "fu<ki", "fu<kin", "fu<kke", "fu<k", "fu<k", "fubar", "fúc", "fúç", "fùc", "fûc", "füc", "fúckin", "fucw1t", "fucwit", "fudge-p@cke", "fudge-packe", "fudgep@cke", "fudgepacker", "fudgpacker", "fuk", "fukced", "fuked", "fuker", "fukin", "fuking", "fukk", "fukked", "fukker", "fukkin", "fukking", "fuks", "fukwhit", "fukwit", "furbox", "furburger", "fuuck", "fuukn", "fuuuck", "fuuuuck", "fuuuuuck", "fuuuuuuck", "fux", "fux0r", "fvck-u", "fvck", "fvckup", "fvckw1t", "fvckwit", "g-a", "g.a.", "g.a", "g@", "ga.", "gang-ban", "gangbang", "gangbanged", "gangbangs", "gazongers", "genitals", "gilf", "gimp", "ginch", "girlie-gardenin", "gnikcuf", "goatse", "goddamnwhore", "gonads", "gook", "goris", "gutterslutbitchfromhell", "gypo", "gypos", "gyppo", "gyppos", "h0m0", "h0mo", "h1tl3r", "h1tler", "handjob", "harami", "hardcoresex", "hardon", "heshe", "hitler", "hoar", "hoare", "hoe", "hoer", "homo", "honger", "honkers", "honkey", "honky", "hooker", "hootchie", "hooters", "hore", "horniest", "horny", "hotsex", "hussy", "hvns", "idiot", "intercourse", "israelians", "ities", "j1zz", "jack-of", "jackass", "jackingoff",
            "jackoff",
            "jap", "jerk-of", "jerk", "jesus", "jesuschrist", "jewed", "jigaboo", "jihad", "jism", "jiz", "jizm", "jizz", "junglebunny", "k@ffi", "k@ffir", "k@fi", "k@fir", "kaf1r", "kaff1r", "kaffir", "kaffirs", "kafir", "kafirs", "kafr", "kants", "kawk", "keaster", "khunt", "kiddie-fiddle", "kiddie-fiddlin", "kiddiefiddler", "kiddiefiddling", "kiddy-fiddle", "kiddyfiddler", "kike", "kkk", "knobber", "knobead", "knobed", "knobend", "knobhead", "knobjocky", "knobjokey", "kock", "kraut", "kuffar", "kum", "kummer", "kumming", "kums", "kunilingus", "kunt", "kyke", "l3itch", "labia", "lactate", "lactoids", "lemonparty", "lesbian", "lesbo", "lesbyterian", "lessy", "lezzie", "lezzo", "lickmycunt", "lucifer", "m.ing", "m.otherf.ucke", "m0f0", "m0fo", "m1nge", "m45terbate", "ma5terb8", "ma5terbate", "maderchood", "man-roo", "masochist", "master-bat", "masterb8", "masterbat", "masterbat3", "masterbate", "masterbation", "masterbations", "masturbate", "menstruation", "merde", "mick", "mierda", "milf", "minge", "mo-f", "mof0", "mofo", "mofuccer", "mofukcer", "mohamed", "mohammed", "mohterfuccer", "mohterfuccers", "mohterfuk", "mohterfukcer", "mohterfukcers", "mohterfuking", "mohterfuks", "molestation", "moterfuccer", "mothafuccer", "motherf---er", "motherfuccer", "motherfuccers", "motherfukkker", "mthafucca", "mthafuccas", "mthafukca", "mthafukcas", "muff-dive", "muff-divin", "muff", "muffs", "muhamed", "muhammed", "mutha", "muthafecker", "muthafuccer", "muthafukas", "muther", "n1gga", "n1gger", "nazi", "nig-no", "niga", "nigg", "nigg3r", "nigg4h", "nigga", "niggah", "niggas", "niggaz", "nigger", "niggerlover", "niggers", "niggs", "niglet", "nignog", "nigs", "nigz", "nipples", "nobhead", "nobjocky", "nobjokey", "nonce", "nuthuggers", "nympho", "onanism", "oneeyedbastard", "orgasim", "orgy", "p.iss-flap", "p.u.s.s.", "p@k", "p@ki", "p00f", "p00fs", "p00fter", "p00fters", "p0of", "p0rn", "paedo", "paedophile", "paedophiles", "pak1", "paki", "pakis", "peado",
            "peadofile",
            "peadofiles", "pecker", "peckerhead", "pedophile", "pedophilia",
            "peedo",
            "peedofile", "peedofiles", "peedophile", "peedophiles", "peedos",
            "pench0d", "pench0ds", "penchod", "penchods", "penetration", "penis",
            "penisbreath", "penishead", "peniswrinkle", "phanny", "phanny",
            "pheck", "phecking", "phelching", "pheque", "phequing", "phonesex", "phuck",
            "phucker", "phuckin", "phucking", "phucks", "phuk", "phuked", "phuking",
            "phukked", "phukking", "phuks", "phuq", "pikey", "pillow-bite", "pillowbiter", "pimp", "pissant", "pissedoff", "pissflaps", "pissoff", "plastered", "po0f", "poff", "polack", "ponce", "poof", "poofs", "poofter", "poon", "poonani", "poontang", "poop", "poopoo", "poostabber", "poostabbers", "porn", "porno", "pornography", "pornos", "pr!c", "pr!ck", "pr1ck", "pr1ck", "pr1cks", "pr1cks", "prick", "pricks", "prik", "pron", "prophet", "prophit", "prostitute", "puntang", "pusse", "pussi", "pussies", "pussy", "pussydick", "pussylip", "pussylips", "pussyrape", "pussys", "pussywhip", "pusy", "puta", "puto", "puzzy", "queef", "queer", "quefe", "queve", "quief", "quim", "quimsteak", "qveer", "r@p", "racism", "racist", "raghead", "ragheads", "rape", "reacharound", "rectum", "redtube", "ret@r", "retard", "ricer", "rimadonna", "rimjaw", "rimjob", "rimming", "rootle", "rumpranger", "s_h_i_t", "s.e.", "s.h.i.", "s.hi", "s.o.b", "s1ut", "sappho", "schlong", "schmeka", "screw", "screwing", "scrog", "scum", "scum", "scumbag", "scumber", "semen", "sex", "sexpot", "sexual", "sh!", "sh!t", "sh!te", "sh1t", "sh1te", "shag", "shagbucket", "shagstress", "sheister", "shemale",
            "shhit",
            "shirtlifter", "shirtlifters", "shlong", "shmegma", "shootingawad", "shutup", "skank", "skaw", "slackass", "slag", "slave", "slut", "sluts", "sluttybitch", "smagna", "smeg", "smegma", "snarf", "snatch", "sodoff", "sodomite", "sodomy", "son-of-a-bitc", "sonofabitch", "sonofawhore", "sperm", "spic", "spit-roas", "spit-roastin", "spitroast", "spitroasting", "spunk", "spunking", "squaw", "ß0ll0çk", "stfu", "strapon", "strollop", "strumpet", "stupid", "suckes", "suckmydick", "suckster", "t.wa", "t0sser", "t0ssers", "t1tt1e5", "t1tties", "taint", "tampon", "tard", "tea-baggin", "teabagged", "teabagger", "teabagging", "teets", "testical", "testicle", "throated", "tickedoff", "tit", "tits", "titt", "tittie5", "titties", "titty", "tittysucker", "tittywank", "titwank", "tnuc", "to55er", "to55ers", "toejam", "toggaf", "tosser", "tossers", "tossurs", "towelhead",
            "trallop",
            "tramp", "tribadist", "trollop", "tuna", "turd", "tvvat",
            "tvvats",
            "tw_t",
            "tw", "tw@", "tw@t", "tw4t", "twank", "twat",
            "twats",
            "twatt",
            "twattish", "twunt", "twunter", "twunts", "ugly", "unsuitable", "upthebutt", "upthegary", "urine", "v14gra", "v1gra", "vag", "vagina", "verticaltaco", "viagra", "virginity", "vitrator", "vulva", "w.an", "w@n", "w@nke", "w@nker", "w@nk", "w#nke", "w#nker", "w0g", "w0gs", "w4nker", "w4nkers", "wang", "wank", "wank'", "wanka", "wanke", "wanked", "wanker", "wankers", "wanking", "wanks", "weatback", "wetback", "wetspam", "whanker", "whankers", "whoar", "whore", "whoredog", "wigger", "wiseass", "wizzer", "wog", "wop", "xrse", "xrseh", "xrsehol", "xrsehole", "xxxhole", "y!ddo", "y!ddo!", "yarichin", "yariman", "yellowratbastard", "yid", "yido", "yourmama", "yourmother"
        };
    }
}
