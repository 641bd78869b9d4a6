/*
 * Unit tests that put the U1 exception handling in front of a terminal delegate that throws, then
 * read the JSON written to an in-memory body. Each case pairs an exception with the status, title
 * and detail the response must carry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using EVSANO.Core.Exceptions;
using EVSANO.Web.ExceptionHandling;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace EVSANO.Web.Tests
{
    public class ExceptionHandlingTests
    {
        public static IEnumerable<object[]> Exceptions()
        {
            // Explicit Title and Detail replace the defaults.
            yield return new object[] { new U1Exception("Нет заказа") { Title = "Не найдено", Detail = "Заказ 7 не найден" }, 400, "Не найдено", "Заказ 7 не найден" };
            // When nothing is set, the title falls back to the base default and the detail to the
            // message.
            yield return new object[] { new U1Exception("Нет заказа"), 400, "Ошибка", "Нет заказа" };
            // Exceptions outside the U1 type are expected to map by type: unauthorized access to
            // 401 with its own title, and the one below to 500.
            yield return new object[] { new UnauthorizedAccessException("Нет доступа"), 401, "Ошибка авторизации", "Нет доступа" };
            yield return new object[] { new InvalidOperationException("Сбой"), 500, "Ошибка", "Сбой" };
        }

        [Theory]
        [MemberData(nameof(Exceptions))]
        public async Task UseU1ExceptionHandling_AnswersProblemJson(Exception exception, int status, string title, string detail)
        {
            var app = new ApplicationBuilder(new ServiceCollection().BuildServiceProvider());
            app.UseU1ExceptionHandling();
            app.Run(context => throw exception);
            var context = new DefaultHttpContext();
            context.Request.Path = "/orders/7";
            // DefaultHttpContext starts with a body that discards writes, so a MemoryStream is set
            // to capture the JSON.
            context.Response.Body = new MemoryStream();

            await app.Build()(context);

            // The stream is rewound before parsing, because writing left its position at the end.
            context.Response.Body.Position = 0;
            var problem = JsonDocument.Parse(context.Response.Body).RootElement;
            Assert.Equal(status, context.Response.StatusCode);
            Assert.Equal("application/problem+json", context.Response.ContentType);
            Assert.Equal(status, problem.GetProperty("status").GetInt32());
            Assert.Equal(title, problem.GetProperty("title").GetString());
            Assert.Equal(detail, problem.GetProperty("detail").GetString());
            // The instance field must echo the request path set above.
            Assert.Equal("/orders/7", problem.GetProperty("instance").GetString());
        }
    }
}
