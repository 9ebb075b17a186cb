// Stand-in for the course's web API, which cannot be had.
// The routes that the app calls, each answer computed from the Store and the request, in the JSON
// shapes that the callers parse (RobotData, APIMenu, ApiClass, APICustomize).
// Where a caller unwraps "[[{...}]]" with string Replace (authUser, courses, getQtdeChamadas), the
// list comes nested the same way.
using System;
using System.Collections.Generic;
using System.Linq;

namespace StubServer
{
    public partial class ApiServer
    {
        Resposta Rotear(Received q)
        {
            string[] a;
            Dictionary<string, string> f = q.Form;

            // RobotData
            if (E(q, "POST", "api/users/getloginzoerobot", out a)) return LoginDoRobo(f["robot_id"]);
            if (E(q, "POST", "api/users/loginzoerobot", out a)) return RegistrarRobo(f);
            if (E(q, "POST", "api/users/updatezoerobotmicro", out a)) return MicroDoRobo(f["robot_id"], int.Parse(f["micro"]));

            // Conversation (a chave de API vai no caminho, sem token)
            if (E(q, "POST", "api/chattime/recognizeAudio/{}", out a)) return ReconhecerAudio(f, q.Files);

            // APIMenu
            if (E(q, "POST", "api/users/authUser", out a)) return AuthUser(f["login"], f["password"], f["db"]);
            if (q.Path.StartsWith("/api/") && Store.UsuarioDoToken(q.Token) == null)
                return Json(401, new { status = 401, message = "Token invalido" });
            if (E(q, "GET", "api/courses/getRobotCourseByStudent/{}/{}", out a)) return CursosDoAluno(int.Parse(a[0]), a[1]);
            if (E(q, "GET", "api/courses/getRobotCourses", out a)) return ListaDeCursos(Store.Cursos);
            if (E(q, "GET", "api/classes/getQtdeChamadas/{}/{}/{}", out a)) return QtdeChamadas(int.Parse(a[0]), a[1], a[2]);
            if (E(q, "GET", "api/classes/getClassEnByCourse/{}/{}/{}", out a)) return AulasDoCurso(q.Token, a, false);
            if (E(q, "GET", "api/classes/getClassEnByCourseAll/{}/{}/{}", out a)) return AulasDoCurso(q.Token, a, true);

            // ApiClass
            if (E(q, "GET", "api/classescontent/getClassescontent/{}", out a)) return EtapasDaAula(int.Parse(a[0]));
            if (E(q, "GET", "api/classes/getStepClass/{}/{}/{}", out a)) return GetStepClass(int.Parse(a[0]), int.Parse(a[1]), int.Parse(a[2]));
            if (E(q, "POST", "api/classes/insertStepClass", out a)) return InsertStepClass(f);
            if (E(q, "POST|PATCH", "api/classes/updateStepClass", out a)) return UpdateStepClass(f);
            if (E(q, "GET", "api/lockClass/{}/{}/{}", out a)) return LockClass(int.Parse(a[0]), int.Parse(a[1]), int.Parse(a[2]));
            if (E(q, "GET", "api/app/isLastClass/{}/{}/{}", out a)) return IsLastClass(int.Parse(a[0]), int.Parse(a[1]), int.Parse(a[2]));
            if (E(q, "POST", "api/classes/insertIxnenoUserGames", out a)) return NotaDeJogo(f);

            // Conversation, ChConversations_Controller, ApiClass (Diálogo, ListenRepeat)
            if (E(q, "GET", "api/alexa/getFirstIntentofTree/{}", out a)) return PrimeiroIntent(int.Parse(a[0]));
            if (E(q, "GET", "api/characters/getAllFeelings", out a)) return Json(200, new { status = 200, error = "", response = Store.Sentimentos });
            if (E(q, "GET", "api/characters/getCharConvDetails/{}", out a)) return Dialogo(int.Parse(a[0]));
            if (E(q, "GET", "api/listenrepeat/getLRDetails/{}", out a)) return ListenRepeat(int.Parse(a[0]));
            // ApiClass for the steps: exercise, video, slides, animation
            if (E(q, "GET", "api/exercises/getExercise2/{}", out a)) return ExercicioDaEtapa(int.Parse(a[0]));
            if (E(q, "GET", "api/questions/getQuestion/{}", out a)) return PerguntasDoExercicio(int.Parse(a[0]));
            if (E(q, "GET", "api/answers/getAnswers/{}", out a)) return AlternativasDaPergunta(int.Parse(a[0]));
            if (E(q, "POST", "api/answers/insertuseranswer", out a)) return GravarResposta(f);
            if (E(q, "GET", "api/videos/getMedia/{}", out a)) return VideoDaEtapa(int.Parse(a[0]));
            if (E(q, "GET", "api/videos/backVideo/{}", out a) || E(q, "GET", "api/videos/backVideo/{}/{}", out a)) return ArquivoDoVideo(a[0]);
            if (E(q, "GET", "api/slides/getSlide/{}", out a)) return SlidesDaEtapa(int.Parse(a[0]));
            if (E(q, "GET", "api/animations/getAnimation/{}", out a)) return AnimacaoDaEtapa(int.Parse(a[0]));
            if (E(q, "GET", "api/animations/getAnimationExercises/{}", out a)) return PontosDaAnimacao(int.Parse(a[0]));
            if (E(q, "GET", "api/animations/backAnimation/{}", out a)) return ArquivoDaAnimacao(int.Parse(a[0]));

            // APICustomize
            if (E(q, "GET", "api/customize/getActualItens/{}", out a)) return ItensAtuais(int.Parse(a[0]));
            if (E(q, "POST", "api/customize/giveCoins", out a)) return DarMoedas(int.Parse(f["idusers"]), int.Parse(f["coins"]));

            Resposta host = HostDeVideo(q);
            if (host != null)
                return host;
            Resposta midia = Midia(q);
            if (midia != null)
                return midia;
            return NaoAchou("Rota " + q.Method + " " + q.Path);
        }

        static int Campo(Dictionary<string, string> f, string nome, int padrao)
        {
            string valor;
            return f.TryGetValue(nome, out valor) && valor != "" ? int.Parse(valor) : padrao;
        }

        #region Robo
        Resposta LoginDoRobo(string robotId)
        {
            var lista = Store.Robos.Where(r => r.robot_id == robotId)
                .Select(r => new { robo = r, u = Store.Usuario(r.idusers) })
                .Where(x => x.u != null)
                .Select(x => new { robot_id = x.robo.robot_id, idunits = x.u.idunits, db = x.u.db, idusers = x.u.idusers, password = x.robo.password ?? x.u.password, idusertype = x.u.idusertype, micro = x.robo.micro })
                .ToList();
            return Json(200, lista);
        }

        Resposta RegistrarRobo(Dictionary<string, string> f)
        {
            Usuario u = Store.Usuario(int.Parse(f["idusers"]));
            if (u == null || u.password != f["password"])
                return Json(401, new { status = 401, message = "Usuario ou senha invalidos" });
            Robo robo = Store.Robos.FirstOrDefault(r => r.robot_id == f["robot_id"]);
            if (robo == null)
            {
                robo = new Robo();
                robo.robot_id = f["robot_id"];
                Store.Robos.Add(robo);
            }
            robo.idusers = u.idusers;
            robo.password = u.password;
            robo.micro = Campo(f, "micro", robo.micro);
            return Json(200, new { status = 200, robot_id = robo.robot_id, idusers = robo.idusers, micro = robo.micro });
        }

        Resposta MicroDoRobo(string robotId, int micro)
        {
            Robo robo = Store.Robos.FirstOrDefault(r => r.robot_id == robotId);
            if (robo == null)
                return NaoAchou("Robo " + robotId);
            robo.micro = micro;
            return Json(200, new { status = 200, robot_id = robo.robot_id, micro = robo.micro });
        }
        #endregion

        #region Menu
        Resposta AuthUser(string login, string password, string db)
        {
            Usuario u = Store.Usuarios.FirstOrDefault(x => x.idusers.ToString() == login && x.password == password && x.db == db);
            if (u == null)
                return Json(401, new { status = 401, message = "Login ou senha invalidos" });
            string token = Guid.NewGuid().ToString("N");
            Store.Tokens[token] = u.idusers;
            return Json(200, new { status = 200, token = token, response = new[] { new[] { new { IDMatricula = u.idusers, Nome = u.nome } } } });
        }

        Resposta CursosDoAluno(int idAluno, string db)
        {
            Usuario u = Store.Usuario(idAluno);
            List<Curso> cursos = new List<Curso>();
            if (u != null && u.db == db)
                cursos = Store.Cursos.Where(c => Store.Matriculas.Any(m => m.idusers == idAluno && m.IDCurso == c.IDCurso)).ToList();
            return ListaDeCursos(cursos);
        }

        Resposta ListaDeCursos(List<Curso> cursos)
        {
            var lista = cursos.OrderBy(c => c.IDCurso).Select(c => new { c.IDCurso, c.NomeVersao }).ToList();
            return Json(200, new { status = 200, response = lista.Count > 0 ? (object)new[] { lista } : lista });
        }

        // cursos vem como "(1)" ou "(1,2)"
        Resposta QtdeChamadas(int idAluno, string cursos, string db)
        {
            Usuario u = Store.Usuario(idAluno);
            var linhas = cursos.Trim('(', ')').Split(',').Select(c => int.Parse(c.Trim())).Select(idCurso =>
            {
                Presenca p = u == null || u.db != db ? null : Store.Presencas.FirstOrDefault(x => x.idusers == idAluno && x.IDCurso == idCurso);
                return new { qtde_presencas = p == null ? 0 : p.qtde_presencas, IDCurso = idCurso };
            }).ToList();
            return Json(200, new { status = 200, response = new[] { linhas } });
        }

        // {curso}/{aulas liberadas = qtde de chamadas}/{licao de casa}. Uma aula fica disabled quando nao
        // publicada, alem das liberadas ou travada (lockClass) para o usuario do token; a rota All
        // (Admin) libera todas. viewed: o usuario do token concluiu a aula.
        Resposta AulasDoCurso(string token, string[] a, bool todas)
        {
            int idCurso = int.Parse(a[0]);
            int liberadas = int.Parse(a[1]);
            int.Parse(a[2]); // licao de casa: nao muda a lista
            Usuario u = Store.UsuarioDoToken(token);
            var lista = Store.Aulas.Where(x => x.idcourses == idCurso).OrderBy(x => x.ordem).Select(x =>
            {
                StepClassRegistro s = u == null ? null : Store.StepClass(u.idusers, x.idclasses);
                bool travada = x.disabled == 1 || x.ordem > liberadas || (s != null && s.locked == 1);
                return new
                {
                    x.idclasses, x.idcourses, disabled = !todas && travada ? 1 : 0, x.ordem,
                    viewed = s != null && s.completedClass == 1 ? 1 : 0, x.sprites, x.demo, x.name, x.description
                };
            }).ToList();
            return Json(200, new { status = 200, response = lista });
        }
        #endregion

        #region Aula
        Resposta EtapasDaAula(int idclasses)
        {
            if (Store.Aula(idclasses) == null)
                return Json(404, new { status = 404, response = new object[0] });
            List<Etapa> etapas = Store.Etapas.Where(e => e.idclasses == idclasses && e.enabled == 1).OrderBy(e => e.ordem).ToList();
            return Json(200, new { status = 200, response = etapas });
        }

        // sem registro ainda: HTTP 200 com status 404 no corpo, e o app chama insertStepClass
        Resposta GetStepClass(int idusers, int idclasses, int idunits)
        {
            if (Store.Aula(idclasses) == null)
                return NaoAchou("Aula " + idclasses);
            StepClassRegistro s = Store.StepClass(idusers, idclasses);
            if (s == null)
                return Json(200, new { status = 404, response = new object[0] });
            int qtdeItens = Store.Etapas.Count(e => e.idclasses == idclasses && e.enabled == 1);
            return Json(200, new
            {
                status = 200,
                response = new[] { new { s.idstepclass, qtdeItens, s.actualExercise, s.actualItem, s.completedClass, s.continueClass, answersdb = s.answersdb ?? "" } }
            });
        }

        Resposta InsertStepClass(Dictionary<string, string> f)
        {
            int idusers = int.Parse(f["idusers"]);
            int idclasses = int.Parse(f["idclasses"]);
            if (Store.Usuario(idusers) == null)
                return NaoAchou("Usuario " + idusers);
            if (Store.Aula(idclasses) == null)
                return NaoAchou("Aula " + idclasses);
            StepClassRegistro s = Store.StepClass(idusers, idclasses);
            if (s == null)
            {
                s = new StepClassRegistro();
                s.idstepclass = Store.StepClasses.Count == 0 ? 1 : Store.StepClasses.Max(x => x.idstepclass) + 1;
                s.idusers = idusers;
                s.idclasses = idclasses;
                s.idunits = Campo(f, "idunits", 0);
                Store.StepClasses.Add(s);
            }
            return Json(200, new { status = 200, idstepclass = s.idstepclass });
        }

        Resposta UpdateStepClass(Dictionary<string, string> f)
        {
            int idstepclass = Campo(f, "idstepclass", 0);
            int idusers = int.Parse(f["idusers"]);
            int idclasses = int.Parse(f["idclasses"]);
            StepClassRegistro s = Store.StepClasses.FirstOrDefault(x => x.idstepclass == idstepclass && x.idusers == idusers && x.idclasses == idclasses)
                ?? Store.StepClass(idusers, idclasses);
            if (s == null)
                return NaoAchou("StepClass de " + idusers + " na aula " + idclasses);
            s.actualExercise = int.Parse(f["actualExercise"]);
            s.actualItem = Campo(f, "actualItem", s.actualItem);
            s.continueClass = int.Parse(f["continueClass"]);
            s.completedClass = int.Parse(f["completedClass"]);
            s.notegame = Campo(f, "notegame", s.notegame);
            s.idunits = Campo(f, "idunits", s.idunits);
            string answers;
            s.answersdb = f.TryGetValue("answersdb", out answers) ? answers : "";
            return Json(200, new { status = 200, idstepclass = s.idstepclass });
        }

        Resposta LockClass(int idusers, int idunits, int idclasses)
        {
            StepClassRegistro s = Store.StepClass(idusers, idclasses);
            if (s == null)
                return NaoAchou("StepClass de " + idusers + " na aula " + idclasses);
            s.locked = 1;
            return Json(200, new { status = 200, idstepclass = s.idstepclass, locked = 1 });
        }

        // a ultima aula do curso (maior ordem); com ela, a media das notas de jogo das aulas concluidas
        Resposta IsLastClass(int idusers, int idunits, int idclasses)
        {
            Aula aula = Store.Aula(idclasses);
            if (aula == null)
                return NaoAchou("Aula " + idclasses);
            bool ultima = !Store.Aulas.Any(x => x.idcourses == aula.idcourses && x.ordem > aula.ordem);
            List<int> notas = Store.StepClasses
                .Where(s => s.idusers == idusers && s.completedClass == 1 && Store.Aulas.Any(x => x.idclasses == s.idclasses && x.idcourses == aula.idcourses))
                .Select(s => s.notegame).ToList();
            double media = notas.Count > 0 ? notas.Average() : 0;
            return Json(200, new { status = 200, response = new[] { new { idclasses, aula.idcourses, isLastClass = ultima ? 1 : 0, media } } });
        }

        Resposta NotaDeJogo(Dictionary<string, string> f)
        {
            NotaJogo n = new NotaJogo { idgames = int.Parse(f["idgames"]), idusers = int.Parse(f["idusers"]), idclasses = int.Parse(f["idclasses"]), note = int.Parse(f["note"]) };
            if (Store.Usuario(n.idusers) == null)
                return NaoAchou("Usuario " + n.idusers);
            Store.NotasDeJogos.Add(n);
            return Json(200, new { status = 200, n.idgames, n.note });
        }
        #endregion

        #region Fala
        Resposta PrimeiroIntent(int idconversationtree)
        {
            FalaZoe primeira = Store.Conversas.Where(c => c.idconversationtree == idconversationtree).OrderBy(c => c.ordem).FirstOrDefault();
            if (primeira == null)
                return NaoAchou("Conversa " + idconversationtree);
            return Json(200, new { status = 200, response = new[] { new { reqIntent = primeira.intent } } });
        }

        // uma linha por frase, com os dados do dialogo e os nomes dos sentimentos
        Resposta Dialogo(int id)
        {
            Dialogo d = Store.Dialogos.FirstOrDefault(x => x.idcharactersConversation == id);
            if (d == null)
                return Json(404, new { status = 404, error = "Dialogo " + id + " nao encontrado", response = new object[0] });
            Func<int, string> sentimento = idf => Store.Sentimentos.Where(s => s.idcharactersFeelings == idf).Select(s => s.description).FirstOrDefault() ?? "";
            var frases = Store.FrasesDialogos.Where(x => x.idcharactersConversation == id).OrderBy(x => x.ordem).Select(x => new
            {
                d.idcharactersConversation, x.seconds, d.speed, d.description,
                d.idcharacters_1, d.character_1, d.idcharacters_2, d.character_2,
                d.idcharactersBackground, background = "background_" + d.idcharactersBackground, d.backgroundExt,
                idcharactersFonts = 1, d.font, d.fontSize, d.fontColor,
                idcharactersPhrases = id * 100 + x.ordem, x.charactertalking,
                d.idcharactersBaloons, baloon = "baloon_" + d.idcharactersBaloons, d.baloonExt,
                x.phrase, x.idcharactersFeelings_1, characterFeeling_1 = sentimento(x.idcharactersFeelings_1),
                x.idcharactersFeelings_2, characterFeeling_2 = sentimento(x.idcharactersFeelings_2),
                sintetizevoice = false, idcharactersVoices = 0, voicebane = "", voice = "",
                x.idcharactersTransitions, transition = x.idcharactersTransitions > 0 ? "transition_" + x.idcharactersTransitions : "", x.transitionExt,
                x.ordem
            }).ToList();
            return Json(200, new { status = 200, error = "", response = frases });
        }

        Resposta ListenRepeat(int id)
        {
            List<FraseLR> frases = Store.ListenRepeat.Where(x => x.idzoelistenrepeat == id).OrderBy(x => x.ordem).ToList();
            if (frases.Count == 0)
                return NaoAchou("ListenRepeat " + id);
            return Json(200, new { status = 200, response = frases });
        }
        #endregion

        #region Etapas
        static Resposta Lista(object lista)
        {
            return Json(200, new { status = 200, response = lista });
        }

        Resposta ExercicioDaEtapa(int idexercises)
        {
            Exercicio e = Store.Exercicios.FirstOrDefault(x => x.idexercises == idexercises && x.enabled == 1);
            return e == null ? NaoAchou("Exercicio " + idexercises) : Lista(new[] { e });
        }

        Resposta PerguntasDoExercicio(int idexercises)
        {
            if (!Store.Exercicios.Any(x => x.idexercises == idexercises))
                return NaoAchou("Exercicio " + idexercises);
            return Lista(Store.Perguntas.Where(x => x.idexercises == idexercises).OrderBy(x => x.idexercisequestions)
                .Select(x => new { x.idexercisequestions, x.content }).ToList());
        }

        // hasmedia vai como texto ("1"/"0"), que e como o app compara
        Resposta AlternativasDaPergunta(int idexercisequestions)
        {
            if (!Store.Perguntas.Any(x => x.idexercisequestions == idexercisequestions))
                return NaoAchou("Pergunta " + idexercisequestions);
            return Lista(Store.Alternativas.Where(x => x.idexercisequestions == idexercisequestions).OrderBy(x => x.idexerciseanswers)
                .Select(x => new { hasmedia = x.hasmedia == 1 ? "1" : "0", x.content, x.iscorrect, x.idexerciseanswers }).ToList());
        }

        Resposta GravarResposta(Dictionary<string, string> f)
        {
            RespostaDoUsuario r = new RespostaDoUsuario { idusers = int.Parse(f["idusers"]), idexerciseanswers = int.Parse(f["idexerciseanswers"]), idclasses = int.Parse(f["idclasses"]), idunits = Campo(f, "idunits", 0) };
            if (Store.Usuario(r.idusers) == null)
                return NaoAchou("Usuario " + r.idusers);
            if (!Store.Alternativas.Any(x => x.idexerciseanswers == r.idexerciseanswers))
                return NaoAchou("Resposta " + r.idexerciseanswers);
            Store.RespostasDeUsuarios.Add(r);
            return Json(200, new { status = 200, r.idexerciseanswers });
        }

        Resposta VideoDaEtapa(int idmedia)
        {
            Video v = Store.Videos.FirstOrDefault(x => x.idmedia == idmedia);
            return v == null ? NaoAchou("Video " + idmedia) : Lista(new[] { v });
        }

        // o arquivo do video pelo publishid sem o "/videos/"; o arquivo e um placeholder (Midia.cs)
        Resposta ArquivoDoVideo(string publishid)
        {
            if (!Store.Videos.Any(x => x.publishid == "/videos/" + publishid))
                return NaoAchou("Video " + publishid);
            return Midia(new Received { Method = "GET", Path = "/videos/files/" + publishid + ".mp4" });
        }

        Resposta SlidesDaEtapa(int idslides)
        {
            Slide s = Store.Slides.FirstOrDefault(x => x.idslides == idslides);
            return s == null ? NaoAchou("Slide " + idslides) : Lista(new[] { s });
        }

        Resposta AnimacaoDaEtapa(int idanimations)
        {
            Animacao an = Store.Animacoes.FirstOrDefault(x => x.idanimations == idanimations);
            return an == null ? NaoAchou("Animacao " + idanimations) : Lista(new[] { an });
        }

        Resposta PontosDaAnimacao(int idanimations)
        {
            if (!Store.Animacoes.Any(x => x.idanimations == idanimations))
                return NaoAchou("Animacao " + idanimations);
            return Lista(Store.PontosDeAnimacao.Where(x => x.idanimations == idanimations).OrderBy(x => x.idanimationexercises).ToList());
        }

        Resposta ArquivoDaAnimacao(int idanimations)
        {
            if (!Store.Animacoes.Any(x => x.idanimations == idanimations))
                return NaoAchou("Animacao " + idanimations);
            return Midia(new Received { Method = "GET", Path = "/videos/files/anime_" + idanimations + ".mp4" });
        }
        #endregion

        #region Customize
        Resposta ItensAtuais(int idusers)
        {
            Usuario u = Store.Usuario(idusers);
            if (u == null)
                return NaoAchou("Usuario " + idusers);
            Func<string, string> item = parte => u.itens.FirstOrDefault(i => i.StartsWith(parte + "_")) ?? parte + "_0";
            return Json(200, new { status = 200, response = new[] { new { eyes = item("eyes"), cheek = item("cheek"), face = item("face"), glasses = item("glasses") } } });
        }

        Resposta DarMoedas(int idusers, int coins)
        {
            Usuario u = Store.Usuario(idusers);
            if (u == null)
                return NaoAchou("Usuario " + idusers);
            u.coins += coins;
            return Json(200, new { status = 200, coins = u.coins });
        }
        #endregion
    }
}
