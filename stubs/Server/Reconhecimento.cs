// Stand-in for the speech recognition behind chattime/recognizeAudio (the course's chat service), which
// cannot be had. It hears no words: it reads the WAV it is sent (silence is "not understood", sound is
// "understood") and walks the conversation tree of the data file (Conversas) by Ordem and Vezes. The
// first request of a conversation brings the tree's intent in Mensagem and gets Zoe's first line.
// The directed conversation (Modo 1) and the pronunciation exercise (Modo 3: the exercise's phrases in turn)
// are answered here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace StubServer
{
    public partial class ApiServer
    {
        const int ConversacaoDirigida = 1, ExercicioPronuncia = 3;

        // onde ficam os audios e as imagens das falas da Zoe
        string pasta { get { return "http://localhost:" + Port + "/ixnenoGamesResources/chattime/"; } }

        Resposta ReconhecerAudio(Dictionary<string, string> f, Dictionary<string, byte[]> arquivos)
        {
            byte[] wav;
            if (!arquivos.TryGetValue("Arquivo", out wav))
                return Json(400, new { status = 400, message = "Sem o audio (Arquivo)" });
            int modo = Campo(f, "Modo", 0);
            if (modo == ExercicioPronuncia)
                return ReconhecerFrase(f, wav);
            if (modo != ConversacaoDirigida)
                return Json(400, new { status = 400, message = "Modo " + modo + " nao atendido" });
            int arvore = Campo(f, "ChatTimeID", 0), ordem = Campo(f, "Ordem", 0), vezes = Campo(f, "Vezes", 0);
            string mensagem;
            f.TryGetValue("Mensagem", out mensagem);
            List<FalaZoe> falas = Store.Conversas.Where(c => c.idconversationtree == arvore).OrderBy(c => c.ordem).ToList();

            // o intent abre a arvore; sem ele, o audio responde a fala em Ordem
            FalaZoe atual = falas.FirstOrDefault(c => c.ordem == ordem);
            bool entendeu = string.IsNullOrEmpty(mensagem) && atual != null && TemSom(wav);
            FalaZoe fala = !string.IsNullOrEmpty(mensagem) ? falas.FirstOrDefault(c => c.intent == mensagem)
                : entendeu ? falas.FirstOrDefault(c => c.ordem > ordem) : atual;
            if (fala == null)
                return Json(200, new { status = 404, message = "Nada a dizer na conversa " + arvore + ", ordem " + ordem });

            bool repete = string.IsNullOrEmpty(mensagem) && !entendeu;
            return Json(200, new
            {
                status = 200,
                url_audio = pasta + (repete ? "sorry" : arvore + "_" + fala.ordem) + ".wav",
                TextoAudio = (repete ? "Sorry, I did not understand. " : "") + fala.fala,
                Vezes = repete ? vezes + 1 : 0,
                ExemploResposta = fala.exemplo,
                Final = fala == falas[falas.Count - 1],
                Coerencia = entendeu ? 1.0 : 0.0,
                Validou = entendeu,
                ZoeEntendeu = entendeu ? atual.exemplo : "",
                Ordem = fala.ordem,
                ZoeTalking = 1,
                ProximoZoeTalking = 0,
                Legenda = 2,
                Modo = modo,
                Seq = Campo(f, "Seq", 0) + 1,
                img = fala.img == "" ? "" : pasta + fala.img
            });
        }

        // Exercicio de pronuncia: as frases sao as perguntas do exercicio (IDExercicio), com Ordem de 1 em diante.
        // A frase em Mensagem: a Zoe a diz primeiro. Sem ela, o audio repete a frase em Ordem: com som ela
        // valida e ja diz a proxima (Final depois da ultima); em silencio pede de novo (Vezes + 1).
        Resposta ReconhecerFrase(Dictionary<string, string> f, byte[] wav)
        {
            int exercicio = Campo(f, "IDExercicio", 0), vezes = Campo(f, "Vezes", 0);
            string mensagem;
            f.TryGetValue("Mensagem", out mensagem);
            List<string> frases = Store.Perguntas.Where(p => p.idexercises == exercicio).OrderBy(p => p.idexercisequestions)
                .Select(p => p.content.Split('<')[0]).ToList();
            bool modelo = !string.IsNullOrEmpty(mensagem);
            int ordem = modelo ? frases.IndexOf(mensagem) + 1 : Campo(f, "Ordem", 0);
            if (ordem < 1 || ordem > frases.Count)
                return Json(200, new { status = 404, message = "Nada a dizer no exercicio " + exercicio + ", ordem " + ordem });

            bool validou = !modelo && TemSom(wav), final = validou && ordem == frases.Count;
            int diz = validou && !final ? ordem + 1 : ordem;
            return Json(200, new
            {
                status = 200,
                url_audio = pasta + (final ? "verygood" : modelo || validou ? exercicio + "_" + diz : "sorry") + ".wav",
                TextoAudio = (validou ? "Very good! " : modelo ? "" : "Sorry, I did not understand. ") + (final ? "" : "Say: " + frases[diz - 1]),
                Vezes = modelo || validou ? 0 : vezes + 1,
                ExemploResposta = frases[diz - 1],
                Final = final,
                Coerencia = validou ? 1.0 : 0.0,
                Validou = validou,
                ZoeEntendeu = validou ? frases[ordem - 1] : "",
                Ordem = diz,
                ZoeTalking = 1,
                ProximoZoeTalking = 0,
                Legenda = 0,
                Modo = ExercicioPronuncia,
                Seq = Campo(f, "Seq", 0) + 1,
                img = ""
            });
        }

        // WAV de 16 bits: alguma amostra acima do ruido
        static bool TemSom(byte[] wav)
        {
            for (int pos = 12; pos + 8 <= wav.Length; pos += 8 + BitConverter.ToInt32(wav, pos + 4))
                if (Encoding.ASCII.GetString(wav, pos, 4) == "data")
                {
                    for (int i = pos + 8; i + 1 < wav.Length; i += 2)
                        if (Math.Abs((int)BitConverter.ToInt16(wav, i)) > 1000)
                            return true;
                    return false;
                }
            return false;
        }
    }
}
